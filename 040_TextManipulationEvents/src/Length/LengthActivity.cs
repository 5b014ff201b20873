/*
 * Stores the length of a variable's text in the Output variable and continues to
 * IdNextActivityTrue. The constructor copies the source activity and resolves its JSON parameters,
 * and RunLength delegates to Methods.Length and turns any exception into a failed result carrying
 * a translated TextManipulationException.
 */
using System.Text.Json;
using DataModels;
using Exceptions;
using Exceptions.generic;
using Extensions;
using Logger;
using Parser;
using Translator;
using TextManipulationEvents.Methods;

namespace TextManipulationEvents.Length;

internal class LengthActivity : BaseActivity
{
    private LengthParameters? _parameters;

    public LengthActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copying comes before parsing because ActivityParameters comes from the copied
        // properties.
        foreach (var prop in activity.GetType().GetProperties())
        {
            GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }

        LengthParameters? options = JsonActivityParser.MapJsonToClass<LengthParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2<LengthParameters>(options,variables,true);
    }

    public ActivityResult RunLength(List<Variable?> variables, ILogger logger)
    {
        try
        {
            // The direct string cast throws on a non-string value, and that error takes the catch
            // path below.
            var result = Methods.Length.LengthMethod(ref variables!,(string)variables!.GetVariableValue(_parameters.Text),_parameters.Output);
            return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            TextManipulationException exception = new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"),  ex);
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, exception);
        }
    }
}
