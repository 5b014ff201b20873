/*
 * Appends one row of values to a table held in a workflow variable. Execute builds an
 * AddRowActivity, which copies the incoming activity's properties and resolves its JSON parameters
 * against the variables, then runs it once. The run step adds _Values as a row and reports the
 * outcome.
 */
using DataModels;
using DataModels.Interfaces;
using Exceptions;
using Exceptions.generic;
using Extensions;
using GlobalVariables;
using Logger;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using TableEvents;
using Translator;
using ExecutionContext = DataModels.ExecutionContext.V1;
using ExecutionContext2 = DataModels.ExecutionContext.V2;
using ExecutionContext3 = DataModels.ExecutionContext.V3;
using ExecutionContext4 = DataModels.ExecutionContext.V4;
using Exceptions.userdefined;
using Parser;
using DataModels.Parameters;

namespace RowEvents.AddRow
{
    public class AddRow : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableAddRow";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DataTable AddRow Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // Built fresh per call, so the values are resolved against the current variables.
            AddRowActivity eventActivity = new(activity, contextExecutionData.Variables);
            var result = eventActivity.RunAddRowEvent(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            var clone = (AddRow)MemberwiseClone();
            return clone;
        }
    }

    public class AddRowActivity : BaseActivity
    {
        private AddRowParameters _parameters;

        public AddRowActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property by name, so ActivityParameters is set before it is
                // parsed below.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            AddRowParameters parameters = JsonActivityParser.MapJsonToClass<AddRowParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la adicion de una fila a una tabla
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunAddRowEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable variable = variables.GetDataTableVariable(_parameters.TableName);
                // The table returned by AddRow becomes the Value of the Variable found above. With
                // no resolved values, _Values is an empty list and is passed as is.
                variable.Value = ((DataTable)variable.Value).AddRow(_parameters._Values);

                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success passes executeNextActivity false with IdNextActivityTrue as the next
                // activity and output index 0.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Any exception, such as an unknown table, becomes a failed result with a
                // translated TableEventsException wrapping it. Failure passes executeNextActivity
                // true.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }

    public class AddRowParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }


        /// <summary>
        /// Raw list input. The resolved list the run uses is _Values.
        /// </summary>
        [VariableWithListParameter]
        public string Values { get; set; }

        [JsonIgnore]
        public List<string> _Values { get; set; } = new List<string>();
    }
}
