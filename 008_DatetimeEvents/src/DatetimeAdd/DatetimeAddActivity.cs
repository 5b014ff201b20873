/*
 * Adds a configured span of years, months, days, hours, minutes and seconds to a DateTime variable
 * and writes the result back under the same name. The constructor copies the caller's activity
 * onto this instance and parses its parameters, and RunDatetimeAdd then does the arithmetic and
 * builds the step result.
 */
using DataModels;
using Exceptions.generic;
using Logger;
using Parser;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text.Json;
using Translator;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeAdd;

public class DatetimeAddActivity : BaseActivity
{
    private DatetimeAddParameters _parameters;

    /// <summary>
    /// Initialize the class and set the class variables we want to use.
    /// </summary>
    public DatetimeAddActivity(BaseActivity activity, List<Variable> variables) 
    {
        // Copies every public property value of the passed activity onto this instance by matching
        // name, which fills ActivityParameters before it is parsed below.
        foreach (PropertyInfo prop in activity.GetType().GetProperties())
        {
            this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
        }
        DatetimeAddParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeAddParameters>(ActivityParameters);
        // The underscore int fields read by RunDatetimeAdd are JsonIgnore, so System.Text.Json
        // does not read them from the JSON; this second call receives the variable list alongside
        // the mapped parameters.
        _parameters = JsonActivityParser.ParseActivity2<DatetimeAddParameters>(parameters, variables, true);
    }

    /// <summary>
    /// Add date in function of years, months, days, hours, minutes and seconds.
    /// </summary>
    public ActivityResult RunDatetimeAdd(List<Variable> variables, ILogger logger)
    {
        try
        {
            // If the variable does not hold a DateTime, the cast throws and the catch below turns
            // it into a failed result.
            DateTime date = (DateTime)variables.GetVariableValue(_parameters.VariableName);

            // The order matters because AddMonths clamps to the month's last day: January 30 in a
            // leap year plus 1 month and 1 day gives February 29 and then March 1, while adding
            // the day first would end on February 29. Negative amounts subtract.
            date = date.AddYears(_parameters._Years).AddMonths(_parameters._Months).AddDays((double)_parameters._Days).AddHours((double)_parameters._Hours).AddMinutes((double)_parameters._Minutes).AddSeconds((double)_parameters._Seconds);

            // The result overwrites the input variable, because the output is stored under the
            // same name.
            Function.AddOutputVariable(ref variables, date, _parameters.VariableName, "Datetime");
            return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

        }
        catch (Exception e)
        {
            // The failure path also points at IdNextActivityTrue and carries a DatetimeException
            // with a translated message that wraps the original exception.
            return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default,
               new DatetimeException(Localization.Translate("Datetime_ExceptionAdd", "BasicPackageTranslator"), e));
        }
    }
}
