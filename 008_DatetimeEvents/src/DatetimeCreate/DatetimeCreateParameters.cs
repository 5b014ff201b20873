/*
 * Holds the DatetimeCreate settings: date parts as strings marked ParameterWithVariables, each
 * paired with a JsonIgnore int that the activity uses, plus a preset choice and an output name.
 */
using DataModels.Parameters;
using Parser;
using System;
using System.Text.Json.Serialization;

namespace DatetimeEvents.DatetimeCreate;

    public class DatetimeCreateParameters
    {
        public Guid? IdNextActivityTrue { get; set; } = null;
        public string? VariableName { get; set; }
        /// <summary>
        /// Year has no default, so its int stays 0 and the activity falls back to the current year.
        /// </summary>
        [ParameterWithVariables]
        public string? Year { get; set; }
        [JsonIgnore]
        public int _Year { get; set; }
        [ParameterWithVariables]
        public string? Month { get; set; } = "1";
        [JsonIgnore]
        public int _Month { get; set; }
        [ParameterWithVariables]
        public string? Day { get; set; } = "1";
        [JsonIgnore]
        public int _Day { get; set; }
        [ParameterWithVariables]
        public string? Hour { get; set; } = "0";
        [JsonIgnore]
        public int _Hour { get; set; }
        [ParameterWithVariables]
        public string? Minutes { get; set; } = "0";
        [JsonIgnore]
        public int _Minutes { get; set; }
        [ParameterWithVariables]
        public string? Seconds { get; set; } = "0";
        [JsonIgnore]
        public int _Seconds { get; set; }
        /// <summary>
        /// DefaultDate is not marked ParameterWithVariables; the activity compares it to "Now",
        /// "Today" and "Utc" as given.
        /// </summary>
        public string? DefaultDate { get; set; }
        [ParameterWithVariables]
        public String? Output { get; set; }
        /// <summary>
        /// The activity writes its result to the variable named here.
        /// </summary>
        [JsonIgnore]
        public string? _Output { get; set; }

    }
