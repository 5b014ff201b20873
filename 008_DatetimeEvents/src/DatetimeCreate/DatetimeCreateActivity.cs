/*
 * Creates a DateTime and stores it in an output variable, either from a named preset or from
 * separate year-to-second parts. The constructor copies the caller's activity by property name and
 * parses its parameters, and RunDatetimeCreate picks the source, writes the variable and builds
 * the step result.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Translator;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeCreate;

public class DatetimeCreateActivity : BaseActivity
{
    private DatetimeCreateParameters _parameters;

    /// <summary>
    /// Initialize the class and set the class variables we want to use.
    /// </summary>
    public DatetimeCreateActivity(BaseActivity activity, List<Variable> variables)
    {
        foreach (PropertyInfo prop in activity.GetType().GetProperties())
        {
            this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }
        DatetimeCreateParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeCreateParameters>(ActivityParameters);
        _parameters = JsonActivityParser.ParseActivity2<DatetimeCreateParameters>(parameters, variables, true);
    }

    /// <summary>
    /// Create a new datetime
    /// </summary>
    public ActivityResult RunDatetimeCreate(List<Variable> variables, ILogger logger)
    {
        try
        {
            // A Year of 0, which is the int default when no year is given, is replaced by the
            // current local year.
            if (_parameters._Year == 0) _parameters._Year = DateTime.Now.Year;
            // The value goes to _Output, not to VariableName.
            bool status = CreateDatetimeSwitch(ref variables, _parameters._Output, _parameters.DefaultDate, _parameters._Year, _parameters._Month, _parameters._Day, _parameters._Hour, _parameters._Minutes, _parameters._Seconds);
            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

        }
        catch (Exception e)
        {
            // Any exception, including an invalid date part, ends here as a failed result that
            // wraps the cause in a translated DatetimeException.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default,
               new DatetimeException(Localization.Translate("Datetime_ExceptionCreate", "BasicPackageTranslator"), e));
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive: "Now" gives local time, "Today" gives local midnight,
    /// and "Utc" gives the current UTC time, all ignoring the date parts. Any other value,
    /// including null, builds the date from the parts, where month 13 or February 30 makes the
    /// DateTime constructor throw ArgumentOutOfRangeException.
    /// </summary>
    private static bool CreateDatetimeSwitch(ref List<Variable> variables, string output, string defaultDate, int year, int month, int day, int hour, int minute, int second)
    {
        return defaultDate switch
        {
            "Now" => Function.AddOutputVariable(ref variables, DateTime.Now, output, "Datetime"),
            "Today" => Function.AddOutputVariable(ref variables, DateTime.Today, output, "Datetime"),
            "Utc" => Function.AddOutputVariable(ref variables, DateTime.UtcNow, output, "Datetime"),
            _ => Function.AddOutputVariable(ref variables, new DateTime(year, month, day, hour, minute, second), output, "Datetime"),
        };
    }
}
