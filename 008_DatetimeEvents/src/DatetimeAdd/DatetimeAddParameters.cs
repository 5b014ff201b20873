/*
 * Holds the DatetimeAdd settings: each amount is a string marked ParameterWithVariables, paired
 * with a JsonIgnore int that the activity actually adds.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace DatetimeEvents.DatetimeAdd;

    public class DatetimeAddParameters
    {
        /// <summary>
        /// Id of the step that follows, used on both success and failure; it is null unless set.
        /// </summary>
        public Guid? IdNextActivityTrue { get; set; } = null;
        public string? VariableName { get; set; }
        /// <summary>
        /// Unlike the other amounts, Years has no "0" default and starts as null.
        /// </summary>
        [ParameterWithVariables]
        public string? Years { get; set; }
        [JsonIgnore]
        public int _Years { get; set; }
        [ParameterWithVariables]
        public string? Months { get; set; } = "0";
        [JsonIgnore]
        public int _Months { get; set; }
        [ParameterWithVariables]
        public string? Days { get; set; } = "0";
        [JsonIgnore]
        public int _Days { get; set; }
        [ParameterWithVariables]
        public string? Hours { get; set; } = "0";
        [JsonIgnore]
        public int _Hours { get; set; }
        [ParameterWithVariables]
        public string? Minutes { get; set; } = "0";
        [JsonIgnore]
        public int _Minutes { get; set; }
        [ParameterWithVariables]
        public string? Seconds { get; set; } = "0";
        [JsonIgnore]
        public int _Seconds { get; set; }
    }
