/*
 * Joins the items of a string list variable into one string stored in an output variable. The
 * constructor copies the activity's properties and parses JoinParameters. JoinMethod checks the
 * element type, maps delimiter keywords, joins the items and writes the result. RunJoin turns
 * success or a ListException into an ActivityResult.
 */
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using System.Reflection;
using Extensions;
using Translator;
using Parser;
using ListEvents.ListEvents;

namespace ListEvents.Join
{
    public class JoinActivity : BaseActivity
    { 
        private JoinParameters _parameters;

        public JoinActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<JoinParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<JoinParameters>(mappedActivityParameters, variables, true);
        }

        public ActivityResult RunJoin(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = JoinMethod(ref variables, _parameters.VariableName, _parameters._Delimiter, _parameters.Output);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }
        internal static bool JoinMethod(ref List<Variable> variables, string? variableName, string delimiter, string output)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);

                // Only lists whose ExpandedType is named String pass; any other type throws the
                // string-type error, which the catch below rethrows unchanged.
                if (!cVariable.ExpandedType.Name.Equals("String"))
                    throw new ListException(Localization.Translate("Lists_ExceptionStringType", "BasicPackageTranslator"));

                // The exact, case-sensitive keywords NewLine and Tab become the environment
                // newline and a tab; any other text, e.g. a comma, is used as written. Example: a
                // and b with Tab give a and b separated by one tab.
                if(delimiter == "NewLine")
                    delimiter = Environment.NewLine;
                else if(delimiter == "Tab")
                    delimiter = "\t";

                // The value must cast to List<string>, or the cast fails and surfaces as the
                // generic error. A null delimiter puts nothing between the items.
                var result = string.Join(delimiter, (List<string>)cVariable.Value);

                // The output takes the source's ExpandedType, which the check above has limited to
                // the String type.
                BasicMethods.AddOutputVariable(ref variables, result, output, cVariable.ExpandedType);
                
                return true;
            }
            catch (ListException)
            {
                throw;
            }
            catch (Exception ex)

            {
                throw new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), ex);
            }
        }
    }
}
