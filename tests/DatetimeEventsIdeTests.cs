using Xunit;

namespace BasicPackage.Tests;

public class DatetimeEventsIdeTests
{
    // each designer class: defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("DatetimeAddIde.DatetimeAddIde", "DatetimeAdd", "{'VariableName':'x','Years':'x','Months':'x','Days':'x','Hours':'x','Minutes':'x','Seconds':'x'}")]
    [InlineData("DatetimeCreateIde.DatetimeCreateIde", "DatetimeCreate", "{'Year':'x','Month':'x','Day':'x','Hour':'x','Minutes':'x','Seconds':'x','DefaultDate':'x','Output':'x'}")]
    [InlineData("DatetimeDifferenceIde.DatetimeDifferenceIde", "DatetimeDifference", "{'VariableName':'x','VariableName2':'x','Format':'x','Output':'x'}")]
    [InlineData("DatetimeExtractPartOfDateIde.DatetimeExtractPartOfDateIde", "DatetimeExtractPartOfDate", "{'Date':'x','Year':'x','Month':'x','Day':'x','Hour':'x','Minute':'x','Second':'x','DayOfWeek':'x','DayOfYear':'x'}")]
    [InlineData("DatetimeLeapYearIde.DatetimeLeapYearIde", "DatetimeLeapYear", "{'VariableName':'x'}")]
    [InlineData("DatetimeSubstractIde.DatetimeSubstractIde", "DatetimeSubstract", "{'VariableName':'x','Years':'x','Months':'x','Days':'x','Hours':'x','Minutes':'x','Seconds':'x'}")]
    [InlineData("DatetimeToFormatIde.DatetimeToFormatIde", "DatetimeToFormat", "{'VariableName':'x','Format':'x','Calendar':'x','Output':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"DatetimeEventsIde.{type}, DatetimeEventsIde"), eventName, values);
}
