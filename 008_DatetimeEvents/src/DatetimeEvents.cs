/*
 * Runs one date-and-time action from a workflow step against the shared variable list.
 * DatetimeEvents.Execute builds a DatetimeActivity, whose constructor copies the incoming step's
 * properties and maps its JSON parameters into DatetimeParameters. RunDatetime then picks a static
 * helper in DatetimeEvents.Methods by the Method string. Each helper reads its input variables
 * from the list, computes a value and writes it through AddOutputVariable, which updates a
 * variable of that name or appends a new one. Exceptions are wrapped in a DatetimeException and
 * returned as an error result, not thrown.
 */
using System;
using System.Threading.Tasks;
using DataModels;
using DataModels.Interfaces;
using Logger;
using Exceptions.generic;
using Parser;
using System.Collections.Generic;
using Translator;
using System.Globalization;
using DatetimeEvents.Methods;
using Newtonsoft.Json;
using DataModels.Parameters;
using GlobalVariables;
using Extensions;
using DatetimeEvents;

namespace DatetimeEvents
{
    /// <summary>
    /// Holds only a name and a description, so each run builds a fresh activity from the step it is
    /// given.
    /// </summary>
    public class DatetimeEvents : IEvent
    {
        /// <summary>
        /// Event default properties.
        /// </summary>
        public string EventName { get; set; } = "Datetime"; //Nome do evento | Event name.
        public string Description { get; set; } = "Datetime Event"; //Descrição do evento | Event description.
        /// <summary>
        /// A execução da sua atividade passa por este método.
        /// Caso a função use variáveis, está deve ser passada como parâmetro.
        /// Recebe como entrada os parâmetros que estão no JSON e dependem da atividade.
        /// <typeparam name="DatetimeParameters">Classe que deve possuir todos os parâmetros da atividade.</typeparam>
        /// </summary>
        ///  <returns>Método de retorno da atividade | Activity return method</returns>
        public async Task<ActivityResult> Execute(DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData, DataModels.BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {
            // The same variable list goes to the constructor, which resolves parameter values from
            // it, and to RunDatetime, which reads and writes it.
            var eventActivity = new DatetimeActivity(activity, contextExecutionData.Variables);
            // Nothing is awaited, so the work runs synchronously and the returned task is already
            // complete.
            return eventActivity.RunDatetime(contextExecutionData.Variables, logger);
            
        }

        /// <summary>
        /// This method is used to clone an object.
        /// 
        /// </summary>
        public object Clone()
        {
            // Shallow copy; the two string properties are the only state held.
            var clone = (DatetimeEvents)this.MemberwiseClone();
            return clone;
        }

    }

    internal class DatetimeActivity: BaseActivity
	{
		private DatetimeParameters _parameters;

		/// <summary>
		/// The property copy must come first, because the parameter mapping below reads
		/// ActivityParameters, one of the copied values.
		/// </summary>
		public DatetimeActivity(BaseActivity activity, List<Variable> variables)
		{
			// Copies each public property of the incoming activity onto this instance, matching by
			// name through reflection.
			foreach (var prop in activity.GetType().GetProperties())
			{
				GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
			}

			var syntaxComparser = JsonActivityParser.MapJsonToClass<DatetimeParameters>(ActivityParameters);
			// The helpers read only the int fields such as _Years, and no other code here sets
			// them, so any value they carry comes from this call.
			_parameters = JsonActivityParser.ParseActivity2<DatetimeParameters>(syntaxComparser, variables, true);
		}

		/// <summary>
		/// Both success and failure continue to IdNextActivityTrue; the result flag and the error
		/// field tell them apart.
		/// </summary>
		public ActivityResult RunDatetime(List<Variable> variables, ILogger logger)
		{
			try
			{
				// Method must match one of these names exactly, case included; for example "add"
				// falls to the default arm and becomes an unknown-method error.
				var result = _parameters.Method switch
				{
					"Add" => Add.AddMethod(ref variables, _parameters.VariableName, _parameters._Years, _parameters._Months, _parameters._Days, _parameters._Hours, _parameters._Minutes, _parameters._Seconds),
					"Create" => Create.CreateMethod(ref variables, _parameters.Format, _parameters._Years, _parameters._Months, _parameters._Days, _parameters._Hours, _parameters._Minutes, _parameters._Seconds, _parameters.Output),
					"Day" => Day.DayMethod(ref variables, _parameters.VariableName, _parameters.Format, _parameters.Output),
					"Difference" => Difference.DifferenceMethod(ref variables, _parameters.VariableName, _parameters.VariableName2, _parameters.Format, _parameters.Output),
					"LeapYear" => LeapYear.LeapYearMethod(ref variables, _parameters.VariableName),
					"Subtract" => Subtract.SubtractMethod(ref variables, _parameters.VariableName, _parameters._Years, _parameters._Months, _parameters._Days, _parameters._Hours, _parameters._Minutes, _parameters._Seconds, _parameters.Output),
					"ToFormat" => ToFormat.ToFormatMethod(ref variables, _parameters.VariableName, _parameters.Format, _parameters.Calendar, _parameters.Output),
					_ => throw new DatetimeException(Localization.Translate("Datetime_ExceptionUnknownMethod", "BasicPackageTranslator")),

				};
				// For LeapYear the flag is the computed leap-year answer; every other helper
				// returns true on success.
				return BuildActivityResult(result, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
			}
			catch (Exception exception)
			{
				// Unknown names and helper failures both land here; helper exceptions are already
				// wrapped in their own DatetimeException, so the root cause sits two levels deep.
				return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new DatetimeException(Localization.Translate("Datetime_ExceptionGeneric", "BasicPackageTranslator"), exception));
			}
		}

		/// <summary>
		/// Updates by name or appends: an existing variable keeps its entry and only its value
		/// changes; otherwise a scalar variable (not list, table or internal) is added, typed by
		/// looking variableType up in Globals.VariableTypes. Always returns true.
		/// </summary>
		public static bool AddOutputVariable(ref List<Variable> variables, object value, string name, string variableType)
		{
			if (variables.ContainsVariable(name))
			{
				variables.ModifyVariable(value, name);
			}
			else
			{
				Variable datetimeVariable = new Variable
				{
					Value = value,
					Name = name,
					IsList = false,
					IsTable = false,
					IsInternal = false,
					ExpandedType = Globals.VariableTypes[variableType]
				};

				variables.AddVariable(datetimeVariable);
			}
			return true;
		}
	}

	/// <summary>
	/// Each text field marked ParameterWithVariables has a JsonIgnore int twin (_Years, _Months and
	/// so on), and only the twins reach the helpers.
	/// </summary>
	internal class DatetimeParameters
	{
		//Mandatory
		public Guid? IdNextActivityTrue { get; set; }
		public string Method { get; set; }
		public string VariableName { get; set; }
		public string VariableName2 { get; set; }

		[ParameterWithVariables]
		public string Years { get; set; }

		[JsonIgnore]
		public int _Years { get; set; }

		/// <summary>
		/// The "0" defaults apply when the JSON omits the field.
		/// </summary>
		[ParameterWithVariables]
		public string Months { get; set; } = "0";

		[JsonIgnore]
		public int _Months { get; set; }

		[ParameterWithVariables]
		public string Days { get; set; } = "0";

		[JsonIgnore]
		public int _Days { get; set; }

		[ParameterWithVariables]
		public string Hours { get; set; } = "0";

		[JsonIgnore]
		public int _Hours { get; set; }

		[ParameterWithVariables]
		public string Minutes { get; set; } = "0";

		[JsonIgnore]
		public int _Minutes { get; set; }

		[ParameterWithVariables]
		public string Seconds { get; set; } = "0";

		[JsonIgnore]
		public int _Seconds { get; set; }

		/// <summary>
		/// Format means a different thing per method: a shortcut name for Create, a variant for
		/// Day, a unit for Difference, a pattern for ToFormat.
		/// </summary>
		public string Format { get; set; }
		public string Calendar { get; set; }
		public string Output { get; set; }

	}

}

namespace DatetimeEvents.Methods
{
	/// <summary>
	/// Adds the offsets to the named variable and stores the result under the same name, replacing
	/// the input.
	/// </summary>
	internal class Add
	{
		internal static bool AddMethod(ref List<Variable> variables, string variableName, int years, int months, int days, int hours, int minutes, int seconds)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariableValue(variableName);
				// Order matters because each step clamps to a valid date: 2024-01-31 plus 1 month
				// gives 2024-02-29, and adding 1 day then gives 2024-03-01. Negative offsets move
				// backwards.
				datetime = datetime.AddYears(years).AddMonths(months).AddDays(days).AddHours(hours).AddMinutes(minutes).AddSeconds(seconds);

				DatetimeActivity.AddOutputVariable(ref variables, datetime, variableName, "Datetime");
				return true;
			}
			catch (Exception exception)
			{
				// A failed cast, when the stored value is not a DateTime, surfaces here under the
				// same message as any other error.
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionAdd", "BasicPackageTranslator"), exception);
			}
		}
	}
	internal class Create
	{
		internal static bool CreateMethod(ref List<Variable> variables, string format, int year, int month, int day, int hour, int minute, int second, string output)
		{
			try
			{
				// Zero means unset: year 0 becomes the current year, month and day 0 become 1, so
				// all-zero input builds midnight on 1 January of this year.
				if (year == 0) year = DateTime.Now.Year;
				if (month == 0) month = 1;
				if (day == 0) day = 1;

				DatetimeActivity.AddOutputVariable(ref variables, CreateDatetimeSwitch(format, year, month, day, hour, minute, second), output, "Datetime");
				return true;
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionCreate", "BasicPackageTranslator"), exception);
			}
		}

		/// <summary>
		/// Now, Today and Utc ignore every numeric argument; any other format, null included,
		/// builds the date from the parts, and an out-of-range part such as month 13 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		internal static DateTime CreateDatetimeSwitch(string format, int year, int month, int day, int hour, int minute, int second)
		{
			switch (format)
			{
				case "Now":
					return DateTime.Now;
				case "Today":
					return DateTime.Today;
				case "Utc":
					return DateTime.UtcNow;
				default:
					return new DateTime(year, month, day, hour, minute, second);
			}
		}
	}

	internal class Day
	{
		internal static bool DayMethod(ref List<Variable> variables, string variableName, string format, string output)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariable(variableName).Value;
				switch (format)
				{
					// DayOfYear runs from 1 to 365, or 366 in a leap year; 1 March 2024 gives 61.
					case "DayOfYear":
						DatetimeActivity.AddOutputVariable(ref variables, datetime.DayOfYear, output, "Integer");
						break;
					// Any other format, null included, stores the weekday enum name such as
					// "Friday", which does not depend on culture.
					default:
						DatetimeActivity.AddOutputVariable(ref variables, datetime.DayOfWeek.ToString(), output, "String");
						break;
				}
				return true;
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionDay", "BasicPackageTranslator"), exception);
			}
		}
	}
	internal class Difference
	{
		internal static bool DifferenceMethod(ref List<Variable> variables, string variableName, string variableName2, string format, string output)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariable(variableName).Value;
				DateTime datetime2 = (DateTime)variables.GetVariable(variableName2).Value;

				DateTime endDate;
				DateTime startDate;
				// Ordering the pair keeps the span non-negative whichever variable is later; equal
				// values give 0.
				if (datetime > datetime2)
				{
					startDate = datetime2;
					endDate = datetime;
				}
				else
				{
					startDate = datetime;
					endDate = datetime2;
				}

				// The cast truncates toward zero: 90 minutes in "Hours" is 1.5, stored as 1; 10
				// days in "Weeks" is 1.43, stored as 1.
				DatetimeActivity.AddOutputVariable(ref variables, (int)MainFunctionSwitch(endDate, startDate, format), output, "Integer");
				return true;
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionDiff", "BasicPackageTranslator"), exception);
			}
		}

		/// <summary>
		/// Unknown or null unit names fall back to total seconds; Weeks and Years are rounded to
		/// two decimals before the caller truncates.
		/// </summary>
		internal static double MainFunctionSwitch(DateTime endDate, DateTime startDate, string format) => format switch
		{
			"Minutes" => (endDate - startDate).TotalMinutes,
			"Hours" => (endDate - startDate).TotalHours,
			"Days" => (endDate - startDate).TotalDays,
			"Weeks" => Math.Round((endDate - startDate).TotalDays / 7, 2),
			"Months" => MonthDifference(endDate, startDate),
			"Years" => Math.Round(MonthDifference(endDate, startDate) / 12, 2),
			_ => (endDate - startDate).TotalSeconds,
		};

		/// <summary>
		/// Counts month boundaries only, ignoring day and time: 20 Nov 2023 to 10 Mar 2024 is 3 −
		/// 11 + 12 × 1 = 4 months, and "Years" then gives 4 / 12 = 0.33, stored as 0.
		/// </summary>
		internal static double MonthDifference(DateTime endDate, DateTime startDate) => Math.Abs(endDate.Month - startDate.Month + 12 * (endDate.Year - startDate.Year));
	}

	/// <summary>
	/// Same update-or-append logic as DatetimeActivity.AddOutputVariable, called by the separate
	/// subtract and format events.
	/// </summary>
	internal class Function
	{
		public static bool AddOutputVariable(ref List<Variable> variables, object value, string name, string variableType)
		{
			if (variables.ContainsVariable(name))
			{
				variables.ModifyVariable(value, name);
			}
			else
			{
				Variable datetimeVariable = new Variable
				{
					Value = value,
					Name = name,
					IsList = false,
					IsTable = false,
					IsInternal = false,
					ExpandedType = Globals.VariableTypes[variableType]
				};

				variables.AddVariable(datetimeVariable);
			}
			return true;
		}
	}

	/// <summary>
	/// Stores nothing; the leap-year answer is returned and becomes RunDatetime's result flag.
	/// </summary>
	internal class LeapYear
	{
		internal static bool LeapYearMethod(ref List<Variable> variables, string variableName)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariable(variableName).Value;
				return CalcLeapYear(datetime.Year);
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionLeapYear", "BasicPackageTranslator"), exception);
			}
		}

		/// <summary>
		/// Divisible by 4 and not by 100, or divisible by 400: 2024 and 2000 are leap years, 1900
		/// is not.
		/// </summary>
		internal static bool CalcLeapYear(int year)
		{
			if ((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0))
				return true;
			return false;
		}
	}

	/// <summary>
	/// Subtracts the offsets from the named variable and stores the result under Output, leaving
	/// the input variable unchanged.
	/// </summary>
	internal class Subtract
	{
		internal static bool SubtractMethod(ref List<Variable> variables, string variableName, int years, int months, int days, int hours, int minutes, int seconds, string output)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariableValue(variableName);
				// Offsets are negated and applied largest unit first, clamping as Add does:
				// 2024-03-31 minus 1 month gives 2024-02-29.
				datetime = datetime.AddYears(-years).AddMonths(-months).AddDays(-days).AddHours(-hours).AddMinutes(-minutes).AddSeconds(-seconds);

				DatetimeActivity.AddOutputVariable(ref variables, datetime, output, "Datetime");
				return true;
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionSubstract", "BasicPackageTranslator"), exception);
			}
		}
	}
	internal class ToFormat
	{
		internal static bool ToFormatMethod(ref List<Variable> variables, string variableName, string format, string calendar, string output)
		{
			try
			{
				DateTime datetime = (DateTime)variables.GetVariable(variableName).Value;
				// Only an empty string becomes "D", the long date pattern; a null format reaches
				// ToString, which treats it as the general pattern.
				string nFormat = format == "" ? "D" : format;
				DatetimeActivity.AddOutputVariable(ref variables, CalendarSwitch(calendar, datetime, nFormat), output, "String");
				return true;
			}
			catch (Exception exception)
			{
				throw new DatetimeException(Localization.Translate("Datetime_ExceptionFormat", "BasicPackageTranslator"), exception);
			}
		}


		/// <summary>
		/// Chooses a culture, and for some names a calendar, by exact name; unknown or null names
		/// use the invariant culture.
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

			// Only branches that assign a new calendar reach this line, and their cultures come
			// from CreateSpecificCulture and can be changed; the read-only invariant culture
			// always pairs with the Gregorian default and is skipped.
			if (cal is not GregorianCalendar) culture.DateTimeFormat.Calendar = cal;
			return date.ToString(format, culture);
		}

		/// <summary>
		/// Turns a date into a whole day count; the time of day is ignored.
		/// </summary>
		internal static long Julian(DateTime date)
		{
			int month = date.Month;
			int day = date.Day;
			int year = date.Year;

			// January and February count as months 13 and 14 of the prior year, so a leap day
			// falls at the end of the counted year and the month term stays regular.
			if (month < 3)
			{
				month += 12;
				year--;
			}

			// The integer divisions add leap days (every fourth year, minus centuries, plus every
			// 400th). For 1 March 2000: month term (459 − 457) / 5 = 0, year term 730000 + 500 −
			// 20 + 5, total 2451605.
			long Ndays = (day + ((153 * (month) - 457) / 5) + (365 * (year) + ((year) / 4) - ((year) / 100) + ((year) / 400) + 1721119));
			return Ndays;
		}
	}

}
