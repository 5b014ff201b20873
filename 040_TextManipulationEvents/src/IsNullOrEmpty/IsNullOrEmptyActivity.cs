/*
 * Tests whether a workflow variable holds null or empty text and picks the next activity from the
 * answer. The constructor copies the source activity and resolves its JSON parameters, and
 * RunIsNullOrEmpty routes to IdNextActivityTrue or IdNextActivityFalse.
 */
using System.Text.Json;
using DataModels;
using Exceptions;
using Exceptions.generic;
using Logger;
using Parser;
using Translator;
using TextManipulationEvents.Methods;
using Extensions;

namespace TextManipulationEvents.IsNullOrEmpty;

internal class IsNullOrEmptyActivity : BaseActivity
{
    private IsNullOrEmptyParameters? _parameters;

    public IsNullOrEmptyActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copying comes first because ActivityParameters, parsed below, is one of the copied
        // properties; each name must also exist on this type.
        foreach (var prop in activity.GetType().GetProperties())
        {
            GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }

        IsNullOrEmptyParameters? options = JsonActivityParser.MapJsonToClass<IsNullOrEmptyParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2<IsNullOrEmptyParameters>(options, variables, true);
    }

    public ActivityResult RunIsNullOrEmpty(List<Variable?> variables, ILogger logger)
    {
        try
        {
            // ToString instead of a cast lets a value of any type be tested; a null value stays
            // null through ?. and counts as empty.
            var text = variables!.GetVariableValue(_parameters.Text)?.ToString();
            bool result = Methods.IsNullOrEmpty.IsNullOrEmptyMethod(text);
            if (result)
            {
                return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue);
            }

            return BuildActivityResult(false, false, SingleOutput, 0, null, _parameters.IdNextActivityFalse);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"),  ex));
        }
    }
}
