/*
 * Runs each date activity in a small flow built by Flow.Chain and reads the resulting variables.
 * It also covers the legacy Datetime event that picks its job by Method, and the translated
 * messages it fails with. Most cases start from the shared date 2024-01-31 10:20:30, a Wednesday,
 * and the expected values follow from that date.
 */
using Robot;
using Translator;
using Xunit;

public class DatetimeEventsTests
{
    static readonly object[] Date = { Flow.Var("d", "Datetime", new DateTime(2024, 1, 31, 10, 20, 30)) };

    [Fact]
    public void DatetimeCreateFromPartsAndNow()
    {
        // Now is read before and after the run, so the created "now" must fall between the two
        // readings.
        var before = DateTime.Now;
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("y", "Integer", 2024) },
            ("DatetimeCreate", new { Year = "{y}", Month = "2", Day = "29", Hour = "13", Minutes = "5", Seconds = "7", Output = "made" }),
            ("DatetimeCreate", new { DefaultDate = "Now", Output = "now" })));

        Assert.False(r.Failed);
        Assert.Equal(new DateTime(2024, 2, 29, 13, 5, 7), r.Var("made").Value);
        Assert.InRange((DateTime)r.Var("now").Value, before, DateTime.Now);
    }

    [Fact]
    public void DatetimeAddChangesTheVariable()
    {
        // The expected value matches applying the month first: Jan 31 plus one month clamps to Feb
        // 29 in 2024, one more day gives Mar 1, and minus one hour gives 09:20:30. Only the listed
        // parts change the date.
        var r = FlowRunner.Run(Flow.Chain(Date, ("DatetimeAdd", new { VariableName = "d", Months = "1", Days = "1", Hours = "-1" })));

        Assert.False(r.Failed);
        Assert.Equal(new DateTime(2024, 3, 1, 9, 20, 30), r.Var("d").Value);
    }

    [Fact]
    public void DatetimeSubstractSubtractsOnlyTheGivenParts()
    {
        // 2024-01-31 10:20:30 minus one year and 30 minutes is 2023-01-31 09:50:30.
        var r = FlowRunner.Run(Flow.Chain(Date, ("DatetimeSubstract", new { VariableName = "d", Years = "1", Minutes = "30" })));

        Assert.False(r.Failed);
        Assert.Equal(new DateTime(2023, 1, 31, 9, 50, 30), r.Var("d").Value);
    }

    [Theory]
    [InlineData("Days", 70)]
    [InlineData("Months", 2)]
    public void DatetimeDifferenceIsTheSameInEitherOrder(string format, int expected)
    {
        // Mar 11 12:00 is 60 days (Jan 31 plus Feb 29) plus 10 days plus 12 hours after Jan 1, so
        // Days gives 70 whole days and Months gives 2. Both orders give the same positive number.
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("a", "Datetime", new DateTime(2024, 3, 11, 12, 0, 0)), Flow.Var("b", "Datetime", new DateTime(2024, 1, 1)) },
            ("DatetimeDifference", new { VariableName = "a", VariableName2 = "b", Format = format, Output = "ab" }),
            ("DatetimeDifference", new { VariableName = "b", VariableName2 = "a", Format = format, Output = "ba" })));

        Assert.False(r.Failed);
        Assert.Equal(expected, r.Var("ab").Value);
        Assert.Equal(expected, r.Var("ba").Value);
    }

    [Fact]
    public void DatetimeExtractPartOfDateFillsTheNamedVariables()
    {
        // Only the parts given an output name are filled. Jan 31 is day 31 of the year, and the
        // minute is 20.
        var r = FlowRunner.Run(Flow.Chain(Date, ("DatetimeExtractPartOfDate", new { Date = "d", Year = "y", Minute = "min", DayOfYear = "doy", DayOfWeek = "dow" })));

        Assert.False(r.Failed);
        Assert.Equal(2024, r.Var("y").Value);
        Assert.Equal(20, r.Var("min").Value);
        Assert.Equal(31, r.Var("doy").Value);
        Assert.Equal("Wednesday", r.Var("dow").Value);
    }

    [Theory]
    [InlineData(2024, 2)]
    [InlineData(1900, 3)]
    public void DatetimeLeapYearTakesTheTrueOrFalseExit(int year, int next)
    {
        // 2024 is a leap year, so step 2 runs; 1900 is divisible by 100 but not by 400, so it is
        // not, and the False exit leads to step 3. Step 2 sets a null True exit so the flow stops
        // there and never reaches step 3.
        var r = FlowRunner.Run(Flow.Chain(new[] { Flow.Var("d", "Datetime", new DateTime(year, 6, 1)) },
            ("DatetimeLeapYear", new { VariableName = "d", IdNextActivityTrue = Flow.Id(2), IdNextActivityFalse = Flow.Id(3) }),
            ("DatetimeCreate", new { DefaultDate = "Now", Output = "leap", IdNextActivityTrue = (string)null }),
            ("DatetimeCreate", new { DefaultDate = "Now", Output = "common" })));

        Assert.False(r.Failed);
        Assert.Equal(new[] { Flow.Id(1), Flow.Id(next) }, r.Steps.Select(s => s.Id));
    }

    [Theory]
    [InlineData("", "{f}", "2024-01-31 10:20:30.000")]
    [InlineData("ThaiBuddhistCalendar", "d MMMM yyyy", "31 มกราคม 2567")]
    [InlineData("JapaneseCalendar", "yy/MM/dd dddd", "06/01/31 水曜日")]
    [InlineData("HijriCalendar", "yyyy-MM-dd", "1445-07-21")]
    public void DatetimeToFormatWritesTheDateInTheCalendar(string calendar, string format, string expected)
    {
        // An empty calendar keeps the plain Gregorian format. The format "{f}" is itself resolved
        // from the f variable before the date is written.
        var r = FlowRunner.Run(Flow.Chain(Date.Append(Flow.Var("f", "String", "yyyy-MM-dd HH:mm:ss.fff")).ToArray(),
            ("DatetimeToFormat", new { VariableName = "d", Format = format, Calendar = calendar, Output = "text" })));

        Assert.False(r.Failed);
        Assert.Equal(expected, r.Var("text").Value);
    }

    [Fact]
    public void LegacyDatetimeEventRunsEachMethod()
    {
        object Parts(string method, string output, int y = 0, int mo = 0, int d = 0) => new
        { Method = method, VariableName = "d", VariableName2 = "s", Years = $"{y}", Months = $"{mo}", Days = $"{d}", Hours = "0", Minutes = "0", Seconds = "0", Format = "", Output = output };
        // Create writes d as 2024-02-28. Add with a null Output adds one day to d itself, giving
        // Feb 29. Subtract writes d minus a year into s as 2023-02-28, clamped from the 29th. Feb
        // 29 is day 31+29 = 60, and the span from 2023-02-28 to 2024-02-29 is 365+1 = 366 days.
        var r = FlowRunner.Run(Flow.Chain(null,
            ("Datetime", Parts("Create", "d", 2024, 2, 28)),
            ("Datetime", Parts("Add", null, d: 1)),
            ("Datetime", Parts("Subtract", "s", 1)),
            ("Datetime", new { Method = "Day", VariableName = "d", Format = "DayOfYear", Output = "doy" }),
            ("Datetime", new { Method = "Difference", VariableName = "d", VariableName2 = "s", Format = "Days", Output = "diff" }),
            ("Datetime", new { Method = "ToFormat", VariableName = "s", Format = "yyyy-MM-dd HH:mm:ss.fff", Calendar = "", Output = "text" }),
            ("Datetime", new { Method = "LeapYear", VariableName = "d", IdNextActivityTrue = (string)null })));

        Assert.False(r.Failed);
        Assert.Equal(new DateTime(2024, 2, 29), r.Var("d").Value);
        Assert.Equal(60, r.Var("doy").Value);
        Assert.Equal(366, r.Var("diff").Value);
        Assert.Equal("2023-02-28 00:00:00.000", r.Var("text").Value);
        Assert.True(r.Steps[^1].Result.Success);
    }

    [Fact]
    public void LegacyAddAndSubtractOfHoursAloneLeaveTheDay()
    {
        // With no Output, Add changes d itself to 12:20:30. Subtract writes 09:20:30 into s and
        // leaves d alone, so the Hijri day of d is unchanged.
        var r = FlowRunner.Run(Flow.Chain(Date,
            ("Datetime", new { Method = "Add", VariableName = "d", Hours = "2" }),
            ("Datetime", new { Method = "Subtract", VariableName = "d", Hours = "3", Output = "s" }),
            ("Datetime", new { Method = "ToFormat", VariableName = "d", Format = "yyyy-MM-dd", Calendar = "HijriCalendar", Output = "text" })));

        Assert.False(r.Failed);
        Assert.Equal(new DateTime(2024, 1, 31, 12, 20, 30), r.Var("d").Value);
        Assert.Equal(new DateTime(2024, 1, 31, 9, 20, 30), r.Var("s").Value);
        Assert.Equal("1445-07-21", r.Var("text").Value);
    }

    [Theory]
    [InlineData("Difference", "Datetime_ExceptionDiff")]
    [InlineData("Sideways", "Datetime_ExceptionUnknownMethod")]
    public void LegacyDatetimeEventFailsWithTheTranslatedMessage(string method, string key)
    {
        var r = FlowRunner.Run(Flow.Chain(null, ("Datetime", new { Method = method, VariableName = "missing", VariableName2 = "missing", Output = "o" })));

        Assert.True(r.Failed);
        // The NotEqual check makes sure the key has a translation, so the message comparison
        // cannot pass on an untranslated key.
        var message = Localization.Translate(key, "BasicPackageTranslator");
        Assert.NotEqual(key, message);
        Assert.Equal(message, r.Steps[^1].Result.Exception.InnerException.Message);
    }
}
