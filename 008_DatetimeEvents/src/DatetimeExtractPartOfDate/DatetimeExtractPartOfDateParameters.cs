/*
 * Holds the extraction settings: Date names the source variable, and each part property names the
 * output variable for that part, where null or empty skips the part.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace DatetimeEvents.DatetimeExtractPartOfDate;

public class DatetimeExtractPartOfDateParameters
{
    public Guid? IdNextActivityTrue { get; set; } = null;
    public String? Date { get; set; }
    public String? Year { get; set; }
    public string? Month { get; set; }
    public string? Day { get; set; }
    public string? Hour { get; set; }
    public string? Minute { get; set; }
    public string? Second { get; set; }
    public string? DayOfWeek { get; set; }
    public string? DayOfYear { get; set; }
}
