/*
 * Checks the designer classes of the date activities. Each class is created by its
 * assembly-qualified name, namespace plus type followed by the DatetimeEventsIde assembly, and its
 * defaults and JSON round trip go through DesignerRoundTrip.Check. A second test feeds what the
 * designer saves for Create and Add straight into the robot.
 */
using Xunit;

namespace BasicPackage.Tests;

public class DatetimeEventsIdeTests
{
    // each designer class (LeapYear keeps its False exit): defaults with the run-time parameter names, values load and save back unchanged
    [Theory]
    [InlineData("DatetimeAddIde.DatetimeAddIde", "DatetimeAdd", "{'VariableName':'x','Years':'x','Months':'x','Days':'x','Hours':'x','Minutes':'x','Seconds':'x'}")]
    [InlineData("DatetimeCreateIde.DatetimeCreateIde", "DatetimeCreate", "{'Year':'x','Month':'x','Day':'x','Hour':'x','Minutes':'x','Seconds':'x','DefaultDate':'x','Output':'x'}")]
    [InlineData("DatetimeDifferenceIde.DatetimeDifferenceIde", "DatetimeDifference", "{'VariableName':'x','VariableName2':'x','Format':'x','Output':'x'}")]
    [InlineData("DatetimeExtractPartOfDateIde.DatetimeExtractPartOfDateIde", "DatetimeExtractPartOfDate", "{'Date':'x','Year':'x','Month':'x','Day':'x','Hour':'x','Minute':'x','Second':'x','DayOfWeek':'x','DayOfYear':'x'}")]
    [InlineData("DatetimeLeapYearIde.DatetimeLeapYearIde", "DatetimeLeapYear", "{'IdNextActivityFalse':'00000000-0000-0000-0000-000000000003','VariableName':'x'}")]
    [InlineData("DatetimeSubstractIde.DatetimeSubstractIde", "DatetimeSubstract", "{'VariableName':'x','Years':'x','Months':'x','Days':'x','Hours':'x','Minutes':'x','Seconds':'x'}")]
    [InlineData("DatetimeToFormatIde.DatetimeToFormatIde", "DatetimeToFormat", "{'VariableName':'x','Format':'x','Calendar':'x','Output':'x'}")]
    public void DefaultsLoadAndSaveBack(string type, string eventName, string values) => DesignerRoundTrip.Check(Type.GetType($"DatetimeEventsIde.{type}, DatetimeEventsIde"), eventName, values);

    // what the designer saves, the robot runs: Create then Add
    [Fact]
    public void SavedActivitiesRunInTheRobot()
    {
        // No variables are declared, so d exists only because Create writes it as 2024-02-28
        // 09:30:00; Add with Days 1 then moves it to the leap day 2024-02-29, and the expected
        // value only holds if the saved parameters reach the robot unchanged.
        var r = DesignerRoundTrip.Run("[]",
            (Type.GetType("DatetimeEventsIde.DatetimeCreateIde.DatetimeCreateIde, DatetimeEventsIde"), "{'Year':'2024','Month':'2','Day':'28','Hour':'9','Minutes':'30','Seconds':'0','Output':'d'}"),
            (Type.GetType("DatetimeEventsIde.DatetimeAddIde.DatetimeAddIde, DatetimeEventsIde"), "{'VariableName':'d','Years':'0','Days':'1'}"));
        // The robot's output text is the assertion message, so a failing run shows why it failed.
        Assert.False(r.Failed, r.Output);
        Assert.Equal(new DateTime(2024, 2, 29, 9, 30, 0), r.Var("d").Value);
    }
}
