/*
 * Holds the decrypt activity's settings from its JSON: the next activity, the names of the input
 * and output variables, and the password.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace CryptographyEvents.Decrypt;

public class DecryptParameters
{
    public Guid? IdNextActivityTrue { get; set; }

    public string InputText { get; set; }

    [ParameterWithVariables]
    public string EncryptInputPassword { get; set; }
    [JsonIgnore]
    public string _EncryptInputPassword { get; set; }
    public string DecryptedOutputText { get; set; }

}
