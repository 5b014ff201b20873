/*
 * Tests whether a variable's text ends with a given string and routes to the true or false next
 * activity. The constructor copies the source activity's properties, maps the parameter JSON and
 * resolves variables. RunEndsWith then does the test, and any exception becomes an error result
 * with a localized message wrapping the original.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using Exceptions.generic;
using Extensions;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using Localization = Translator.Localization;
using Logger;

namespace TextManipulationEvents.EndsWith
{
    internal class EndsWithActivity : BaseActivity
    {
        private EndsWithParameters _parameters;

        public EndsWithActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies properties by name. Each public property of the source's runtime type must
            // also exist here, or SetValue is called on null. This comes first because the mapping
            // reads the copied ActivityParameters.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
                this.GetType().GetProperty(propertyInfo.Name)
                    .SetValue(this, propertyInfo.GetValue(activity, null), null);




            var tempParameters = JsonActivityParser.MapJsonToClass<EndsWithParameters>(this.ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(tempParameters, variables, true);
        }

        public ActivityResult RunEndsWith(List<Variable> variables, ILogger logger)
        {
            string Text;
            bool EndsText;

            try
            {
                Text = variables.GetVariableValue(_parameters.Text).ToString();

                // The suffix is used untrimmed, unlike the search text in the contains check.
                EndsText = Methods.EndsWith.EndsWithMethod(Text, _parameters._Text2);

                if (EndsText)
                    return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue,
                                               exception: null);
                else
                    return BuildActivityResult(false, false, this.SingleOutput, 0, null,
                                              _parameters.IdNextActivityFalse, null);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, _parameters.IdNextActivityTrue,
                        exception: new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    }
}
