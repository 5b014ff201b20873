/*
 * Removes accented vowels from a variable's text and stores the result in the Output variable,
 * continuing to IdNextActivityTrue. The constructor copies the source activity and resolves its
 * JSON parameters, and RunRemoveAccentMarks delegates to Methods.RemoveAccentMarks and turns any
 * exception into a failed result with a translated TextManipulationException.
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

namespace TextManipulationEvents.RemoveAccentMarks;

internal class RemoveAccentMarksActivity : BaseActivity
{
    private RemoveAccentMarksParameters? _parameters;

    public RemoveAccentMarksActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copying comes before parsing because ActivityParameters comes from the copied
        // properties.
        foreach (var prop in activity.GetType().GetProperties())
        {
            GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }

        RemoveAccentMarksParameters? options =
            JsonActivityParser.MapJsonToClass<RemoveAccentMarksParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2<RemoveAccentMarksParameters>(options, variables, true);
    }

    public ActivityResult RunRemoveAccentMarks(List<Variable?> variables, ILogger logger)
    {
        try
        {
            // Text names a variable whose value is cast to string; a non-string value throws and
            // is caught below.
            var result = Methods.RemoveAccentMarks.RemoveAccentMarksMethod(ref variables!, (string?)variables!.GetVariableValue(_parameters.Text), _parameters.Output);
            return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"),  ex));
        }
    }
}
