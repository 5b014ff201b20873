/*
 * Holds the DatetimeDifference settings, which are used as given: the two source variable names,
 * the unit and the output name.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace DatetimeEvents.DatetimeDifference;

    public class DatetimeDifferenceParameters
    {
        public Guid? IdNextActivityTrue { get; set; } = null;
        public string? VariableName { get; set; }
        public string? VariableName2 { get; set; }
        public string? Format { get; set; }
        public String? Output { get; set; }
    }
