/*
 * Decrypts text held in a workflow variable and stores the plain text in another variable. Execute
 * builds a DecryptActivity from the generic activity and the context's variable list, then runs
 * RunDecrypt on that same list. The JSON parameters name the input and output variables and an
 * optional password. A failure while decrypting becomes a failed ActivityResult instead of an
 * exception.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using GlobalVariables;
using Logger;
using Parser;
using System.Reflection;
using Exceptions.generic;
using Translator;
using Exceptions;

namespace CryptographyEvents.Decrypt;

public class Decrypt : IEvent
{
    public string EventName { get; set; } = "Decrypt";
    public string Description { get; set; } = "Eventos de criptografía";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken = new CancellationToken())
    {
        var eventActivity = new DecryptActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunDecrypt(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        // MemberwiseClone gives a shallow copy, and both properties are strings, so the copy
        // shares no mutable state with the original.
        var objAsPersonCopy = (Decrypt)MemberwiseClone();
        return objAsPersonCopy;
    }
}

internal class DecryptActivity : BaseActivity
{
    private readonly DecryptParameters _parameters;

    public DecryptActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copies each public property of the incoming activity onto this instance by name, so the
        // inherited state matches the source activity before the parameters are parsed.
        foreach (var property in activity.GetType().GetProperties())
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

        var paramsMapped = JsonActivityParser.MapJsonToClass<DecryptParameters>(ActivityParameters);
        // _EncryptInputPassword is marked JsonIgnore, so the mapping above never fills it; only
        // this second pass, which is given the variable list, can set it.
        _parameters = JsonActivityParser.ParseActivity2<DecryptParameters>(paramsMapped, variables, true);
    }

    public ActivityResult RunDecrypt(List<Variable> variables, ILogger logger)
    {
        string decryptedString;

        try
        {
            // InputText is used as a variable name, not as literal text; a value that is not a
            // string makes the cast throw, and the catch below turns that into a failed result.
            var textToDecrypt = (string)variables.GetVariable(_parameters.InputText).Value;

            if (string.IsNullOrEmpty(_parameters._EncryptInputPassword))
            {
                decryptedString = textToDecrypt.Decrypt("ThisIsASecurePassword");
            }
            else
            {
                decryptedString = textToDecrypt.Decrypt(_parameters._EncryptInputPassword);
            }

            CreateVariable(ref variables, _parameters.DecryptedOutputText, decryptedString);

            // On success the flow continues to IdNextActivityTrue and no exception is attached.
            return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue, null, null);
        }
        catch (Exception ex)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CryptographyException(Localization.Translate("Cryptography_ExceptionDecrypt", "BasicPackageTranslator"), ex));
        }
    }

    #region Variables
    /// <summary>
    /// Overwrites the value of an existing variable with the same name, otherwise adds a new scalar
    /// String variable; it returns true on both paths.
    /// </summary>
    public static bool CreateVariable(ref List<Variable> variables, string name, string value)
    {
        if (variables.ContainsVariable(name))
        {
            variables.ModifyVariable(value, name);
        }
        else
        {
            var variable = new Variable
            {
                Name = name,
                IsList = false,
                IsTable = false,
                ExpandedType = Globals.VariableTypes["String"],
                IsInternal = false,
                Value = value
            };
            variables.AddVariable(variable);
        }
        return true;
    }
    #endregion
}
