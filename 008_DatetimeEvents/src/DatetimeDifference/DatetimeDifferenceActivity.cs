/*
 * Measures the time between two DateTime variables in a chosen unit and stores it as an Integer
 * variable. The constructor copies the caller's activity and parses its parameters.
 * DatetimeDifference orders the two dates and calls MainFunctionSwitch, which uses MonthDifference
 * for months and years.
 */
using DataModels;
using System;
using System.Reflection;
using Logger;
using Exceptions.generic;
using Translator;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeDifference;

public class DatetimeDifferenceActivity : BaseActivity
{
    private DatetimeDifferenceParameters _parameters;

    /// <summary>
    /// Initialize the class and set the class variables we want to use.
    /// </summary>
    public DatetimeDifferenceActivity(BaseActivity activity, List<Variable> variables) 
    {
        foreach (PropertyInfo prop in activity.GetType().GetProperties())
        {
            this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }
        DatetimeDifferenceParameters parameters = Parser.JsonActivityParser.MapJsonToClass<DatetimeDifferenceParameters>(ActivityParameters);
        _parameters = Parser.JsonActivityParser.ParseActivity2<DatetimeDifferenceParameters>(parameters, variables, true);
    }

    /// <summary>
    /// Compare two dates.
    /// </summary>
    public ActivityResult DatetimeDifference(List<Variable> variables, ILogger logger)
    {
        try
        {
            // Both values are cast straight to DateTime, so a missing variable or a value of
            // another type throws and becomes a failed result.
            DateTime dateFirst = (DateTime)variables.GetVariable(_parameters.VariableName).Value;
            DateTime dateSecond = (DateTime)variables.GetVariable(_parameters.VariableName2).Value;
            DateTime startDate;
            DateTime endDate;
                
            // Putting the earlier date first keeps every span non-negative, whatever order the
            // variables are given in.
            if (dateFirst > dateSecond)
            {
                startDate = dateSecond;
                endDate = dateFirst;
            }
            else
            {
                startDate = dateFirst;
                endDate = dateSecond;
            }
            // The int cast drops any fraction: 90 minutes in "Hours" is 1.5 and stored as 1, and
            // 10 days in "Weeks" rounds to 1.43 and is stored as 1.
            _ = Function.AddOutputVariable(ref variables, (int)MainFunctionSwitch(endDate, startDate, _parameters.Format), _parameters.Output, "Integer");
            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

        }
        catch (Exception e)
        {
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default,
                new DatetimeException(Localization.Translate("Datetime_ExceptionDiff", "BasicPackageTranslator"), e));
        }
    }

    /// <summary>
    /// Matching is exact; any unlisted format, including null, returns total seconds. Weeks are
    /// total days divided by 7, and years are whole months divided by 12, so 18 months gives 1.5.
    /// </summary>
    internal static double MainFunctionSwitch(DateTime endDate, DateTime startDate, string format)
    {
        return format switch
        {
            "Minutes" => endDate.Subtract(startDate).TotalMinutes,
            "Hours" => endDate.Subtract(startDate).TotalHours,
            "Days" => endDate.Subtract(startDate).TotalDays,
            "Weeks" => Math.Round(((endDate.Subtract(startDate).TotalDays) / 7), 2),
            "Months" => MonthDifference(endDate, startDate),
            "Years" => Math.Round((MonthDifference(endDate, startDate) / 12), 2),
            _ => endDate.Subtract(startDate).TotalSeconds,
        };
    }

    /// <summary>
    /// Counts calendar-month boundaries and ignores days and times: January 31 to February 1 gives
    /// 1, while January 1 to January 31 gives 0. Each year contributes 12, so March of one year to
    /// February of the next gives -1 + 12 = 11.
    /// </summary>
    internal static double MonthDifference(DateTime endDate, DateTime startDate)
    {
        return Math.Abs((endDate.Month - startDate.Month) + 12 * (endDate.Year - startDate.Year));
    }
}
