/*
 * Splits one DateTime variable into parts and writes each requested part to its own output
 * variable. The IEvent class builds the internal activity from the incoming activity and the
 * context's variables and runs it. The activity copies the caller's properties by name, parses its
 * parameters, and RunDatetimeExtractPartOfDate writes one variable for each part whose parameter
 * holds a name.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using System;
using System.Reflection;
using System.Threading;
using System.Text.Json;
using Logger;
using Parser;
using Exceptions.generic;
using Translator;
using System.Runtime.CompilerServices;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeExtractPartOfDate;
    public class DatetimeExtractPartOfDate : IEvent
    {
        public string EventName { get; set; } = "DatetimeExtractPartOfDate";
        public string Description { get; set; } = "Datetime Extract Part Of Date Event";
        /// <summary>
        /// Runs synchronously on the context's own variable list, so the new variables are added
        /// there.
        /// </summary>
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            DatetimeExtractPartOfDateActivity eventActivity = new DatetimeExtractPartOfDateActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDatetimeExtractPartOfDate(contextExecutionData.Variables, logger);
        }


        /// <summary>
        /// MemberwiseClone returns a shallow copy with the same name and description.
        /// </summary>
        public object Clone()
        {
            var clone = (DatetimeExtractPartOfDate)this.MemberwiseClone();
            return clone;
        }
    }

    /// <summary>
    /// Internal, so it is reached only through the event class above.
    /// </summary>
    internal class DatetimeExtractPartOfDateActivity : BaseActivity
    {
        private DatetimeExtractPartOfDateParameters _parameters;
        public DatetimeExtractPartOfDateActivity(BaseActivity activity, List<Variable> variables) 
        {
            // Copies every public property value of the passed activity onto this instance by
            // name, which fills ActivityParameters before it is parsed.
            foreach (PropertyInfo prop in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }
            DatetimeExtractPartOfDateParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeExtractPartOfDateParameters>(ActivityParameters);
            // The mapped parameters are passed together with the variable list, and the result is
            // what RunDatetimeExtractPartOfDate reads.
            _parameters = JsonActivityParser.ParseActivity2<DatetimeExtractPartOfDateParameters>(parameters, variables, true);
        }


        public ActivityResult RunDatetimeExtractPartOfDate(List<Variable> variables, ILogger logger)
        {
            try
            {
                // Date holds the name of the source variable; a value that is not a DateTime makes
                // the cast throw and the step fail.
                DateTime referenceDate = (DateTime)variables.GetVariable(_parameters.Date).Value;
                bool op = false;
                // Each part parameter holds the name of an output variable, and a null or empty
                // name skips that part; Year, Month, Day, Hour, Minute and Second are stored as
                // integers.
                if (!string.IsNullOrEmpty(_parameters.Year) == true){
                    op = true;
                    Function.AddOutputVariable(ref variables,referenceDate.Year, _parameters.Year,"Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.Month) == true){
                    op = true;
                    Function.AddOutputVariable(ref variables, referenceDate.Month, _parameters.Month, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.Day) == true)
                {
                    op = true;
                    Function.AddOutputVariable(ref variables, referenceDate.Day, _parameters.Day, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.Hour) == true)
                {
                    op = true;
                    // Hour is on the 24-hour scale, 0 to 23.
                    Function.AddOutputVariable(ref variables, referenceDate.Hour, _parameters.Hour, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.Minute) == true)
                {
                    op = true;
                    Function.AddOutputVariable(ref variables, referenceDate.Minute, _parameters.Minute, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.Second) == true)
                {
                    op = true;
                    Function.AddOutputVariable(ref variables, referenceDate.Second, _parameters.Second, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.DayOfYear) == true)
                {
                    op = true;
                    // DayOfYear runs from 1 to 365, or to 366 in a leap year.
                    Function.AddOutputVariable(ref variables, referenceDate.DayOfYear, _parameters.DayOfYear, "Integer");
                }
                if (!string.IsNullOrEmpty(_parameters.DayOfWeek) == true)
                {
                    op = true;
                    // The day of the week is stored as the enum name, such as "Monday", and typed
                    // String, unlike the integer parts.
                    Function.AddOutputVariable(ref variables, referenceDate.DayOfWeek.ToString(), _parameters.DayOfWeek, "String");
                }
                // The step succeeds even when every part name is empty and nothing is written.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception e)
            {
                // Any exception becomes a failed result that wraps the cause in a translated
                // DatetimeException.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default,
                   new DatetimeException(Localization.Translate("Datetime_ExceptionExtract", "BasicPackageTranslator"), e));
            }
        }

    }
