/*
 * Encrypts a text and stores the result in a workflow variable. Execute builds an EncryptActivity
 * from the generic activity and the context's variable list, then runs RunEncrypt on that same
 * list. Unlike decryption, the input comes from the resolved _InputText parameter rather than from
 * a variable looked up by name. Errors become a failed ActivityResult rather than an exception.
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

namespace CryptographyEvents.Encrypt;

public class Encrypt : IEvent
{
    public string EventName { get; set; } = "Encrypt";
    public string Description { get; set; } = "Eventos de criptografía";

    public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken = new CancellationToken())
    {
        var eventActivity = new EncryptActivity(activity, contextExecutionData.Variables);
        return eventActivity.RunEncrypt(contextExecutionData.Variables, logger);
    }

    public object Clone()
    {
        // MemberwiseClone gives a shallow copy; both properties are strings, so nothing mutable is
        // shared.
        var objAsPersonCopy = (Encrypt)MemberwiseClone();
        return objAsPersonCopy;
    }
}

internal class EncryptActivity : BaseActivity
{
    private readonly EncryptParameters _parameters;

    public EncryptActivity(BaseActivity activity, List<Variable> variables)
    {
        // Copies each public property of the incoming activity onto this instance by name before
        // the parameters are parsed.
        foreach (var property in activity.GetType().GetProperties())
            GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);

        var paramsMapped = JsonActivityParser.MapJsonToClass<EncryptParameters>(ActivityParameters);
        // _InputText and _EncryptInputPassword are both JsonIgnore, so the mapping leaves them
        // unset and this pass with the variable list is what supplies them.
        _parameters = JsonActivityParser.ParseActivity2<EncryptParameters>(paramsMapped, variables, true);
    }

    public ActivityResult RunEncrypt(List<Variable> variables, ILogger logger)
    {
        string encryptedString;
        try
        {
            var textToEncrypt = _parameters._InputText;

            if (string.IsNullOrEmpty(_parameters._EncryptInputPassword))
            {
                encryptedString = textToEncrypt.Encrypt("ThisIsASecurePassword");
            }
            else
            {
                encryptedString = textToEncrypt.Encrypt(_parameters._EncryptInputPassword);
            }

            CreateVariable(ref variables, _parameters.EncryptedOutputText, encryptedString);

            return BuildActivityResult(true, false, false, 0, _parameters.IdNextActivityTrue, null, null);
        }
        catch (Exception ex)
        {
            // The original exception is handed to CryptographyException along with a message
            // looked up under the Cryptography_ExceptionEncrypt key.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new CryptographyException(Localization.Translate("Cryptography_ExceptionEncrypt", "BasicPackageTranslator"), ex));
        }
    }

    #region Variables
    /// <summary>
    /// Overwrites an existing variable with the same name, otherwise adds a new scalar String
    /// variable; returns true either way.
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
