/*
 * Finds the last case-insensitive occurrence of one text in a variable's text and stores that
 * position in the Output variable. The constructor copies the source activity and resolves its
 * JSON parameters, and RunLastIndexOf calls Methods.LastIndexOf and wraps any exception in a
 * TextManipulationException with a translated message.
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

namespace TextManipulationEvents.LastIndexOf;

internal class LastIndexOfActivity : BaseActivity
{
    private LastIndexOfParameters? _parameters;

    public LastIndexOfActivity(BaseActivity activity, List<Variable> variables)
    {
        foreach (var prop in activity.GetType().GetProperties())
        {
            GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }

        LastIndexOfParameters? options = JsonActivityParser.MapJsonToClass<LastIndexOfParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2<LastIndexOfParameters>(options, variables, true);
    }

    public ActivityResult RunLastIndexOf(List<Variable?> variables, ILogger logger)
    {
        try
        {
            // Text names a variable whose value is cast to string, while _Text2 is the search text
            // itself.
            var result = Methods.LastIndexOf.LastIndexOfMethod(ref variables!, (string?)variables!.GetVariableValue(_parameters.Text), _parameters._Text2,_parameters.Output);
            return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new TextManipulationException(Localization.Translate("TextManipulation_ExceptionGeneric", "BasicPackageTranslator"),  ex));
        }
    }
}
