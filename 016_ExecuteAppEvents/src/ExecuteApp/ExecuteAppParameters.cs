/*
 * Path and TimeOut are marked for variable substitution, while the JsonIgnore'd _Path and _TimeOut
 * are what ExecuteAppActivity reads.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace ExecuteAppEvents.ExecuteApp;

public class ExecuteAppParameters
{
    [ParameterWithVariables]
    public string TimeOut { get; set; }
    [ParameterWithVariables]
    public string Path { get; set; }
    [JsonIgnore]
    public string _Path { get; set; }
    public string OutputVariableName { get; set; }
    public Guid? IdNextActivityTrue { get; set; }
    public Guid? IdNextActivityFalse { get; set; }
    /// <summary>
    /// Seconds; stays 30 unless set.
    /// </summary>
    [JsonIgnore] public int _TimeOut { get; set; } = 30;
}
