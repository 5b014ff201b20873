/*
 * Inserts an item into a list variable at a one-based position. The constructor copies the generic
 * activity's properties onto this instance and parses its ActivityParameters into
 * InsertAtParameters against the variables. RunInsertAt then changes the list in place and turns
 * success or a ListException into an ActivityResult.
 */
using Logger;
using DataModels;
using Exceptions;
using Exceptions.generic;
using System.Reflection;
using Extensions;
using System.Collections;
using Translator;
using Parser;

namespace ListEvents.InsertAt
{
    public class InsertAtActivity : BaseActivity
    { 
        private InsertAtParameters _parameters;

        public InsertAtActivity(BaseActivity activity, List<Variable> variables)
        {
            // Copies every public property of the incoming activity onto this instance by name, so
            // ActivityParameters is set before it is parsed below.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }
            var mappedActivityParameters = JsonActivityParser.MapJsonToClass<InsertAtParameters>(ActivityParameters);
            // The typed _Position and _Item that RunInsertAt reads come from this parse.
            _parameters = JsonActivityParser.ParseActivity2<InsertAtParameters>(mappedActivityParameters, variables, true);

        }

        public ActivityResult RunInsertAt(List<Variable> variables, ILogger logger)
        {
            try
            {
                var outputFlag = InsertAtMethod(ref variables, _parameters.VariableName, _parameters._Position, _parameters._Item);
                return BuildActivityResult(outputFlag, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (ListException ex)
            {
                // Failures go through the same builder with the same next-activity id, with the
                // caught exception attached.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, ex);
            }
        }

        internal static bool InsertAtMethod(ref List<Variable> variables, string? variableName, int position, object? item)
        {
            try
            {
                var cVariable = variables.GetVariable(variableName);

                // Position arrives one-based: 1 becomes index 0, and 4 on a 3-item list becomes 3,
                // which appends at the end.
                position--;
                
                // An empty list takes the item whatever the position, appending it.
                if (((IList)cVariable.Value).Count == 0)
                {
                    ((IList)cVariable.Value).Add(item);
                }
                else if (position >= 0 && ((IList)cVariable.Value).Count >= position)
                {
                    ((IList)cVariable.Value).Insert(position, item);
                }
                else
                {
                    // Reached for positions below 1 or more than one past the end, e.g. 0 or 5 on
                    // a 3-item list.
                    throw new ListException(Localization.Translate("Lists_ExceptionOutOfRange", "BasicPackageTranslator"));
                }

                return true;
            }
            catch (ListException)
            {
                throw;
            }
            catch (Exception ex)

            {
                // Other failures, such as a value that is not an IList, are rewrapped as the
                // generic list error so RunInsertAt's catch sees them.
                throw new ListException(Localization.Translate("Lists_ExceptionGeneric", "BasicPackageTranslator"), ex);
            }
        }
    }
}
