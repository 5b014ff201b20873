/*
 * Runs the InputDialog activity with Console.In replaced by a StringReader holding the answer,
 * then checks the stored variable and which exit was taken. Run restores the previous reader in
 * finally, so the swapped input never outlives one flow. The true and false exits have different
 * ids, so NextActivity shows which one was taken.
 */
using Robot;
using Xunit;

public class InputDialogEventsTests
{
    static FlowResult Run(string type, string input)
    {
        var stdin = Console.In;
        Console.SetIn(new StringReader(input));
        try
        {
            return FlowRunner.Run($$$"""
                { "Activities": [ {"Id":"00000000-0000-0000-0000-000000000001","EventName":"InputDialog","Parameters":
                    {"OutputVariableType":"{{{type}}}","OutputVariableName":"answer",
                     "IdNextActivityTrue":"00000000-0000-0000-0000-0000000000a1","IdNextActivityFalse":"00000000-0000-0000-0000-0000000000b1"}} ] }
                """);
        }
        finally { Console.SetIn(stdin); }
    }

    [Theory]
    [InlineData("Integer", "42\n", 42)]
    [InlineData("Decimal", "2.5\n", 2.5)]
    [InlineData("Boolean", "true\n", true)]
    [InlineData("String", "hello\n", "hello")]
    public void AnswerIsStoredAsItsTypeAndTakesTheTrueExit(string type, string input, object expected)
    {
        var result = Run(type, input);
        Assert.False(result.Failed, result.Output);
        // The true exit is taken whenever a non-empty answer is read.
        Assert.Equal(Guid.Parse("00000000-0000-0000-0000-0000000000a1"), result.Steps[^1].Result.NextActivity);
        Assert.Equal(expected, result.Var("answer").Value);
        // The value keeps its CLR type, and the variable's ExpandedType name equals the requested
        // type.
        Assert.Equal(type, result.Var("answer").ExpandedType.Name);
    }

    [Fact]
    public void DatetimeAnswerIsParsed()
    {
        // The answer is parsed with both date and time, minutes included.
        Assert.Equal(new DateTime(2024, 5, 17, 8, 30, 0), Run("Datetime", "2024-05-17 08:30\n").Var("answer").Value);
    }

    [Theory]
    [InlineData("\n")]
    [InlineData("")]
    public void EmptyAnswerOrEndOfInputTakesTheFalseExit(string input)
    {
        // Neither an empty line nor an input with nothing to read creates the variable. Both end
        // on the false exit without failing.
        var result = Run("String", input);
        Assert.False(result.Failed, result.Output);
        Assert.Equal(Guid.Parse("00000000-0000-0000-0000-0000000000b1"), result.Steps[^1].Result.NextActivity);
        Assert.Null(result.Var("answer"));
    }

    [Fact]
    public void NonNumericIntegerAnswerFails()
    {
        var result = Run("Integer", "forty-two\n");
        Assert.True(result.Failed);
        // The parse error surfaces as the inner exception of the step's exception.
        Assert.IsType<FormatException>(result.Steps[^1].Result.Exception.InnerException);
    }
}
