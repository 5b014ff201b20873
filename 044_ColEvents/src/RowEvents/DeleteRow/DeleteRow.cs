/*
 * Removes a range of rows, given by 1-based positions, from a table held in a workflow variable.
 * Execute builds a DeleteRowActivity, which copies the incoming activity's properties and resolves
 * its JSON parameters against the variables, then runs it once. The run step checks that a start
 * row was set, removes the rows, and writes the table back.
 */
using DataModels;
using DataModels.Interfaces;
using Logger;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Data;
using Extensions;
using GlobalVariables;
using Exceptions;
using ExecutionContext = DataModels.ExecutionContext.V1;
using ExecutionContext2 = DataModels.ExecutionContext.V2;
using ExecutionContext3 = DataModels.ExecutionContext.V3;
using ExecutionContext4 = DataModels.ExecutionContext.V4;
using Newtonsoft.Json;
using Translator;
using Exceptions.generic;
using Exceptions.userdefined;
using DataModels.Parameters;
using Parser;
using TableEvents;

namespace RowEvents.DeleteRow
{
    public class DeleteRow : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableDeleteRow";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DeleteRow Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {

            // Built per call. Nothing is awaited and cancellation is not observed.
            DeleteRowActivity eventActivity = new(activity, contextExecutionData.Variables);

            var result = eventActivity.RunDeleteRowEvent(contextExecutionData.Variables, logger);

            return result;
        }

        public object Clone()
        {
            var clone = (DeleteRow)MemberwiseClone();
            return clone;
        }
    }

    class DeleteRowActivity : BaseActivity
    {
        private DeleteRowParameters _parameters;

        public DeleteRowActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property by name so ActivityParameters is available to the
                // parsing below.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            DeleteRowParameters parameters = JsonActivityParser.MapJsonToClass<DeleteRowParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de retirar una fila a una tabla
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunDeleteRowEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable variable = variables.GetDataTableVariable(_parameters.TableName);

                // -1 is the default of _PositionStart, so this catches a start row that was never
                // resolved. The throw is caught below and reported like any other failure.
                if (_parameters._PositionStart==-1)
                {
                    throw new TableEventsException("Debe indicar Fila inicial a borrar");
                }
   
                // Positions become zero-based: start 2 and end 4 pass 1 and 3. _PositionEnd also
                // defaults to -1, so an unresolved end passes -2.
                variable.Value = ((DataTable)variable.Value).RemoveRow(_parameters._RealPosStart, _parameters._RealPosEnd);

                // Stores the result under the variable's own name.
                variables.ModifyVariable(variable.Value, variable.Name);

                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success passes executeNextActivity false and failure passes true. Both target
                // IdNextActivityTrue.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // The caught exception, including the start row check, becomes the inner exception
                // of a new TableEventsException with a translated generic message. Any specific
                // message survives only on that inner exception.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }

    public class DeleteRowParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [ParameterWithVariables()]
        public string PositionStart { get; set; }
        [JsonIgnore]
        public int _PositionStart { get; set; } = -1;
        /// <summary>
        /// Recomputed on each read as _PositionStart minus one.
        /// </summary>
        [JsonIgnore]
        public int _RealPosStart { get { return _PositionStart - 1; } }
        [ParameterWithVariables()]
        public string PositionEnd { get; set; }
        [JsonIgnore]
        public int _RealPosEnd { get { return _PositionEnd - 1; } }

        [JsonIgnore]
        public int _PositionEnd { get; set; } = -1;
    }
}
