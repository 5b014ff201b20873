/*
 * Runs IndexOfMethod on a variable's text, giving it the variable list by reference and the Output
 * name, and reports whether it succeeded. The constructor prepares the parameters the same way as
 * the other text activities.
 */
using DataModels;
using System;
using System.Collections.Generic;
using System.Reflection;
using Exceptions.generic;
using Extensions;
using Localization = Translator.Localization;
using Parser;
using Logger;

namespace TextManipulationEvents.IndexOf
{
    internal class IndexOfActivity : BaseActivity
    {
        private IndexOfParameters _parameters;

        public IndexOfActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies each public property by name; a name missing on this type makes SetValue
            // throw. This must run before the mapping, which reads the copied ActivityParameters.
            foreach (PropertyInfo propertyInfo in activity.GetType().GetProperties())
                this.GetType().GetProperty(propertyInfo.Name)
                    .SetValue(this, propertyInfo.GetValue(activity, null), null);




            var tempParameters = JsonActivityParser.MapJsonToClass<IndexOfParameters>(this.ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(tempParameters, variables, true);
        }

        public ActivityResult RunIndexOf(List<Variable> variables, ILogger logger)
        {
            bool exectuedCorrectly;

            try
            {
                // The cast throws if the variable's value is a non-null non-string, and the catch
                // turns that into an error result.
                exectuedCorrectly =
                    Methods.IndexOf.IndexOfMethod(ref variables, 
                                                  ((string)variables.GetVariableValue(_parameters.Text)), 
                                                  _parameters._Text2, 
                                                  _parameters.Output);

                // The same next activity is passed whatever the outcome; only the first argument
                // reflects it.
                return BuildActivityResult(exectuedCorrectly, false, this.SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, this.SingleOutput, 0, _parameters.IdNextActivityTrue,
                        exception: new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"), ex));


            }

        }
    }
}
