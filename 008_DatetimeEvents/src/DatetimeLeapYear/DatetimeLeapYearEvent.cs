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
using Extensions;
using Translator;

namespace DatetimeEvents.DatetimeLeapYear
{
    public class DatetimeLeapYear : IEvent
    {
        /// <summary>
        /// Event default properties.
        /// </summary>
        public string EventName { get; set; } = "DatetimeLeapYear"; //Nome do evento | Event name.
        public string Description { get; set; } = "Datetime LeapYear Event"; //Descrição do evento | Event description.
        /// <summary>
        /// A execução da sua atividade passa por este método.
        /// Caso a função use variáveis, está deve ser passada como parâmetro.
        /// Recebe como entrada os parâmetros que estão no JSON e dependem da atividade.
        /// <typeparam name="DatetimeLeapYearParameters">Classe que deve possuir todos os parâmetros da atividade.</typeparam>
        /// </summary>
        ///  <returns>Método de retorno da atividade | Activity return method</returns>
        public async Task<ActivityResult> Execute(DataModels.ExecutionContext.V1.IExecutionContextData contextExecutionData, DataModels.BaseActivity activity, ILogger logger, System.Threading.CancellationToken cancellationToken)
        {
            var eventActivity = new DatetimeLeapYearActivity(activity, contextExecutionData.Variables);
            return eventActivity.RunDatetimeLeapYear(contextExecutionData.Variables, logger);
            
        }

        /// <summary>
        /// This method is used to clone an object.
        /// 
        /// </summary>
        public object Clone()
        {
            var clone = (DatetimeLeapYear)this.MemberwiseClone();
            return clone;
        }

    }
    public class DatetimeLeapYearActivity : BaseActivity
	{
		private DatetimeLeapYearParameters _parameters;

		public DatetimeLeapYearActivity(BaseActivity activity, List<Variable> variables)
		{
			foreach (var prop in activity.GetType().GetProperties())
			{
				GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
			}

			var syntaxComparser = JsonActivityParser.MapJsonToClass<DatetimeLeapYearParameters>(ActivityParameters);
			_parameters = JsonActivityParser.ParseActivity2<DatetimeLeapYearParameters>(syntaxComparser, variables, true);
		}

		public ActivityResult RunDatetimeLeapYear(List<Variable> variables, ILogger logger)
		{
			try
			{
				if (CalcLeapYear(((DateTime)variables.GetVariable(_parameters.VariableName).Value).Year))
				{
					return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
				}
				else
				{
					return BuildActivityResult(false, false, SingleOutput, 0, null, _parameters.IdNextActivityFalse);
				}
			}
			catch (Exception exception)
			{
				return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, _parameters.IdNextActivityFalse, new DatetimeException(Localization.Translate("Datetime_ExceptionLeapYear", "BasicPackageTranslator"), exception));
			}
		}

		internal static bool CalcLeapYear(int year)
		{
			if ((year % 4 == 0 && year % 100 != 0) || (year % 400 == 0))
				return true;
			return false;
		}

	}

	public class DatetimeLeapYearParameters
    {
        //Mandatory
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public string VariableName { get; set; }

    }

}
