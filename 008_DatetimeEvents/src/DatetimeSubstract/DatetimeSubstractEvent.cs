/*
 * Subtracts a set of years, months, days, hours, minutes and seconds from a DateTime variable as a
 * standalone workflow event. Execute builds a DatetimeSubstractActivity, whose constructor copies
 * the step's properties and maps its parameters against the variable list. RunDatetimeSubstract
 * then applies the offsets and writes the result back over the input variable through
 * Function.AddOutputVariable. Failures come back as an error result carrying a DatetimeException,
 * not as thrown exceptions.
 */
using System.Threading.Tasks;
using DataModels;
using DataModels.Interfaces;
using Logger;
using Exceptions.generic;
using Parser;
using System.Collections.Generic;
using System;
using System.Text.Json.Serialization;
using DatetimeEvents.Methods;
using DataModels.Parameters;
using Extensions;
using Translator;

namespace DatetimeEvents.DatetimeSubstract
{
    public class DatetimeSubstract : IEvent
    {
        /// <summary>
        /// Event default properties.
        /// </summary>
        public string EventName { get; set; } = "DatetimeSubstract"; //Nome do evento | Event name.
        public string Description { get; set; } = "Datetime Substract Event"; //Descrição do evento | Event description.
        /// <summary>
        /// A execução da sua atividade passa por este método.
        /// Caso a função use variáveis, está deve ser passada como parâmetro.
        /// Recebe como entrada os parâmetros que estão no JSON e dependem da atividade.
        /// <typeparam name="DatetimeSubstractParameters">Classe que deve possuir todos os parâmetros da atividade.</typeparam>
        /// </summary>
        ///  <returns>Método de retorno da atividade | Activity return method</returns>
        public async Task<ActivityResult> Execute(DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData, DataModels.BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {
            // The same list serves parameter resolution in the constructor and the write in the
            // run.
            var eventActivity = new DatetimeSubstractActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDatetimeSubstract(contextExecutionData.Variables, logger);
            
        }

        /// <summary>
        /// This method is used to clone an object.
        /// 
        /// </summary>
        public object Clone()
        {
            var clone = (DatetimeSubstract)this.MemberwiseClone();
            return clone;
        }

    }

    public class DatetimeSubstractActivity : BaseActivity
    {
        private DatetimeSubstractParameters _parameters;

        public DatetimeSubstractActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                // Copies each public property of the incoming activity onto this instance by name,
                // which fills ActivityParameters for the mapping below.
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

			var syntaxComparser = JsonActivityParser.MapJsonToClass<DatetimeSubstractParameters>(ActivityParameters);
			// Only the int fields such as _Years are read later, and nothing else here sets them,
			// so their values come from this call.
			_parameters = JsonActivityParser.ParseActivity2<DatetimeSubstractParameters>(syntaxComparser, variables, true);
		}

        public ActivityResult RunDatetimeSubstract(List<Variable> variables, ILogger logger)
        {
            try
            {
                // A stored value that is not a DateTime fails this cast and is reported through
                // the catch below.
                var datetime = (DateTime)variables.GetVariableValue(_parameters.VariableName);
                // Units are removed largest first, each step clamping to a valid date: 2023-03-31
                // minus 1 month gives 2023-02-28, then minus 1 day gives 2023-02-27.
                var result = datetime.AddYears(-_parameters._Years);
                result = result.AddMonths(-_parameters._Months);
                result = result.AddDays(-_parameters._Days);
                result = result.AddHours(-_parameters._Hours);
                result = result.AddMinutes(-_parameters._Minutes);
                datetime = result.AddSeconds(-_parameters._Seconds);

                // The result is stored under VariableName itself, so the original value is
                // replaced.
                Function.AddOutputVariable(ref variables, datetime, _parameters.VariableName, "Datetime");
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);

            }
            catch (Exception exception)
            {
                // On failure the result carries the wrapped error and still names
                // IdNextActivityTrue as the next step.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, null, new DatetimeException(Localization.Translate("Datetime_ExceptionSubstract", "BasicPackageTranslator"), exception));
            }
        
        }


        /// <summary>
        /// Divisible by 4 and not by 100, or by 400: 2000 is a leap year, 1900 is not.
        /// </summary>
        internal static bool CalcLeapYear(int year)
        {
            if ((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0))
                return true;
            return false;
        }
    }

    /// <summary>
    /// Each text offset marked ParameterWithVariables has an int twin, and only the twins enter the
    /// arithmetic.
    /// </summary>
    public class DatetimeSubstractParameters
    {
        //Mandatory
        public Guid? IdNextActivityTrue { get; set; }
        public string VariableName { get; set; }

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

	}

}
