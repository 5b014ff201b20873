/*
 * Holds the encrypt activity's settings; each property marked ParameterWithVariables has a
 * JsonIgnore underscore twin that the JSON mapping never writes.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace CryptographyEvents.Encrypt;

public class EncryptParameters
{
    public Guid? IdNextActivityTrue { get; set; }

    [ParameterWithVariables]
    public string InputText { get; set; }
    [JsonIgnore]
    public string _InputText { get; set; }
    [ParameterWithVariables]
    public string EncryptInputPassword { get; set; }
    [JsonIgnore]
    public string _EncryptInputPassword { get; set; }
    /// <summary>
    /// Name of the variable that receives the encrypted text.
    /// </summary>
    public string EncryptedOutputText { get; set; }
}
