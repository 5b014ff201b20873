/*
 * Formats a DateTime variable as text, optionally in a non-Gregorian calendar, as a standalone
 * workflow event. Execute builds a DatetimeToFormatActivity, whose constructor copies the step's
 * properties and maps its parameters. RunDatetimeToFormat then reads the variable named
 * VariableName, formats it through CalendarSwitch using _Format and Calendar, and stores the
 * string under Output. Failures come back as an error result carrying a DatetimeException.
 */
using System.Threading.Tasks;
using DataModels;
using DataModels.Parameters;
using DataModels.Interfaces;
using Logger;
using Exceptions.generic;
using Parser;
using System.Collections.Generic;
using System;
using System.Globalization;
using System.Text.Json.Serialization;
using Translator;
using Extensions;
using DatetimeEvents.Methods;

namespace DatetimeEvents.DatetimeToFormat
{
    public class DatetimeToFormat : IEvent
    {
        /// <summary>
        /// Event default properties.
        /// </summary>
        public string EventName { get; set; } = "DatetimeToFormat"; //Nome do evento | Event name.
        public string Description { get; set; } = "Datetime Format Event"; //Descrição do evento | Event description.
        /// <summary>
        /// A execução da sua atividade passa por este método.
        /// Caso a função use variáveis, está deve ser passada como parâmetro.
        /// Recebe como entrada os parâmetros que estão no JSON e dependem da atividade.
        /// <typeparam name="DatetimeToFormatParameters">Classe que deve possuir todos os parâmetros da atividade.</typeparam>
        /// </summary>
        ///  <returns>Método de retorno da atividade | Activity return method</returns>
        public async Task<ActivityResult> Execute(DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData, DataModels.BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {
            // The same list serves parameter resolution in the constructor and the read and write
            // in the run.
            var eventActivity = new DatetimeToFormatActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDatetimeToFormat(contextExecutionData.Variables, logger);
            
        }

        /// <summary>
        /// This method is used to clone an object.
        /// 
        /// </summary>
        public object Clone()
        {
            var clone = (DatetimeToFormat)this.MemberwiseClone();
            return clone;
        }

    }
	internal class DatetimeToFormatActivity : BaseActivity
	{
		private DatetimeToFormatParameters _parameters;

		public DatetimeToFormatActivity(BaseActivity activity, List<Variable> variables)
		{
			foreach (var prop in activity.GetType().GetProperties())
			{
				GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
			}

			// Needs ActivityParameters, which the reflection copy above has just filled.
			var syntaxComparser = JsonActivityParser.MapJsonToClass<DatetimeToFormatParameters>(ActivityParameters);
			_parameters = JsonActivityParser.ParseActivity2<DatetimeToFormatParameters>(syntaxComparser, variables, true);
		}

		public ActivityResult RunDatetimeToFormat(List<Variable> variables, ILogger logger)
		{
			try
			{
				// A value that is not a DateTime fails this cast and is reported through the catch
				// below.
				DateTime datetime = (DateTime)variables.GetVariable(_parameters.VariableName).Value;
				// The pattern passed is _Format; Format itself is not read in this method, so the
				// value used is whatever _Format holds after parsing.
				Function.AddOutputVariable(ref variables, CalendarSwitch(_parameters.Calendar, datetime, _parameters._Format), _parameters.Output, "String");

				return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
			}
			catch (Exception exception)
			{
				return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new DatetimeException(Localization.Translate("Datetime_ExceptionFormat", "BasicPackageTranslator"), exception));
			}
		}

		/// <summary>
		/// Picks a culture, and for some names a calendar, by exact name; unknown or null names use
		/// the invariant culture.
		/// </summary>
		internal static string CalendarSwitch(string calendar, DateTime date, string format)
		{
			CultureInfo culture;
			// Starts as the invariant culture's Gregorian calendar, so cases that assign no
			// calendar keep the chosen culture's own default.
			Calendar cal = CultureInfo.InvariantCulture.Calendar;
			switch (calendar)
			{
				case "HijriCalendar":
					cal = new HijriCalendar();
					culture = CultureInfo.CreateSpecificCulture("ar-SA");
					break;
				case "JapaneseCalendar":
					cal = new JapaneseCalendar();
					culture = CultureInfo.CreateSpecificCulture("ja-JP");
					break;
				case "KoreanCalendar":
					cal = new KoreanCalendar();
					culture = CultureInfo.CreateSpecificCulture("ko-KR");
					break;
				case "PersianCalendar":
					culture = CultureInfo.CreateSpecificCulture("fa-Ir");
					break;
				case "TaiwanCalendar":
					cal = new TaiwanCalendar();
					culture = CultureInfo.CreateSpecificCulture("zh-TW");
					break;
				case "ThaiBuddhistCalendar":
					culture = CultureInfo.CreateSpecificCulture("th-TH");
					break;
				case "UmAlQuraCalendar":
					culture = CultureInfo.CreateSpecificCulture("ar-SA");
					break;
				default:
					culture = CultureInfo.InvariantCulture;
					break;
			}

			// A null or empty pattern gets a fixed layout: 5 March 2024 14:07:09 renders as
			// "2024-03-05 14:07:09" under the invariant culture.
			if (string.IsNullOrEmpty(format)) format = "yyyy-MM-dd HH:mm:ss";
			// Only branches that assign a new calendar reach this assignment, and their cultures
			// come from CreateSpecificCulture and can be changed; the read-only invariant culture
			// always keeps the Gregorian default and is skipped.
			if (cal is not GregorianCalendar) culture.DateTimeFormat.Calendar = cal;
			return date.ToString(format, culture);
		}
		/// <summary>
		/// Day count from year, month and day only; January and February count as months 13 and 14
		/// of the prior year so a leap day ends the counted year.
		/// </summary>
		internal static long Julian(DateTime date)
		{
			int month = date.Month;
			int day = date.Day;
			int year = date.Year;

			if (month < 3)
			{
				month += 12;
				year--;
			}

			long Ndays = (day + ((153 * (month) - 457) / 5) + (365 * (year) + ((year) / 4) - ((year) / 100) + ((year) / 400) + 1721119));
			return Ndays;
		}
	}

	/// <summary>
	/// Format carries ParameterWithVariables and has a JsonIgnore twin _Format, which is the value
	/// the formatting uses.
	/// </summary>
	public class DatetimeToFormatParameters
    {
        //Mandatory
        public Guid? IdNextActivityTrue { get; set; }
        public string VariableName { get; set; }
        [ParameterWithVariables]
        public string Format { get; set; }
        [JsonIgnore]
        public string _Format { get; set; }
        public string Calendar { get; set; }
        public string Output { get; set; }
    }
}
