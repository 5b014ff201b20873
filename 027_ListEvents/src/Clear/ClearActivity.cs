/*
 * Empties a list variable in place. The constructor first copies every public property of the
 * incoming activity onto this instance by reflection, so that ActivityParameters is filled before
 * the parameters are mapped from JSON and resolved against the variables. RunClear then clears the
 * named list, and success and failure both carry IdNextActivityTrue.
 */
using Parser;
using Translator;
using DataModels;
using Exceptions.generic;
using Extensions;
using ListEvents.ListEvents;
using Logger;

namespace ListEvents.Clear
{
    public class ClearActivity : BaseActivity
    {
        private ClearParameters _parameters;
        public ClearActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var property in activity.GetType().GetProperties())
            {
                // This needs this type to expose a property with the same name for each property
                // of the source activity, because the GetProperty result is used without a null
                // check.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }

            var mappParamaters = JsonActivityParser.MapJsonToClass<ClearParameters>(ActivityParameters);

            _parameters = JsonActivityParser.ParseActivity2(mappParamaters, variables, true);
        }

        public ActivityResult RunClear(List<Variable> variables, ILogger logger)
        {
            // The list object itself is cleared, so anything else that holds the same list also
            // sees it empty. A missing variable or a value that is not an IList becomes a failure
            // result here instead of an exception.
            try
            {
                ((System.Collections.IList)variables.GetVariable(_parameters.VariableName).Value).Clear();
            }
            catch (Exception e)
            {
                return BuildActivityResult(false,
                                            true,
                                            SingleOutput,
                                            0,
                                            _parameters.IdNextActivityTrue,
                                            exception: new ListException(Localization.Translate("Lists_ExceptionClear", "BasicPackageTranslator"), e));
            }

            return BuildActivityResult(true,
                                           false,
                                           SingleOutput,
                                           0,
                                           _parameters.IdNextActivityTrue);
        }
    }
}
