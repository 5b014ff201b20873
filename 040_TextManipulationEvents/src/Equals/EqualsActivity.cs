/*
 * Compares a variable's text with a given string and routes to the true or false next activity.
 * The constructor copies the source activity's properties, maps the parameter JSON and resolves
 * variables. RunEquals reads the text, compares it and turns any exception into an error result.
 */
using DataModels;
using Exceptions.generic;
using Extensions;
using Localization = Translator.Localization;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using Logger;

namespace TextManipulationEvents.Equals
{
    internal class EqualsActivity : BaseActivity
    {
        private EqualsParameters _parameters;

        public EqualsActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property by name; a name missing on this type makes SetValue
            // throw. ActivityParameters must be copied before the mapping below reads it.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
                this.GetType().GetProperty(propertyInfo.Name)
                    .SetValue(this, propertyInfo.GetValue(activity, null), null);




            var tempParameters = JsonActivityParser.MapJsonToClass<EqualsParameters>(this.ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(tempParameters, variables, true);
        }

        public ActivityResult RunEquals(List<Variable> variables, ILogger logger)
        {
            string Text;
            bool Equals;

            try
            {
                // A null variable value throws on ToString and ends in the catch.
                Text = variables.GetVariableValue(_parameters.Text).ToString();

                // The comparison text is passed untrimmed.
                Equals = Methods.Equals.EqualsMethod(Text, _parameters._Text2);

                if (Equals)
                    return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue, null);
                else
                    return BuildActivityResult(false, false, this.SingleOutput, 0, null, _parameters.IdNextActivityFalse);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, _parameters.IdNextActivityTrue,
                    exception: new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }
    }
}
