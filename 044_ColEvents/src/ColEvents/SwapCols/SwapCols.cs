/*
 * Swaps the positions of two columns in a table held in a workflow variable. Execute builds a
 * SwapColsActivity, which copies the incoming activity's properties and resolves its JSON
 * parameters against the variables, then runs it once. Each of the two columns can be named or
 * given as a 1-based position. The run step picks one of four SwapColumns calls before writing the
 * table back.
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
using Translator;
using Exceptions.generic;
using Exceptions.userdefined;
using Parser;
using System.Text.Json.Serialization;
using DataModels.Parameters;
using TableEvents;

namespace ColEvents.SwapCols
{
    public class SwapCols : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableSwapCols";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DataTableSwapCols Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {


            // A new activity is built per call. Nothing is awaited and cancellation is not
            // observed.
            SwapColsActivity eventActivity = new(activity, contextExecutionData.Variables);

            var result = eventActivity.RunSwapColsEvent(contextExecutionData.Variables, logger);

            return result;
        }

        public object Clone()
        {
            var clone = (SwapCols)MemberwiseClone();
            return clone;
        }
    }

    class SwapColsActivity : BaseActivity
    {
        private SwapColsParameters _parameters;

        public SwapColsActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property by name, since ActivityParameters has to be set
                // before the parsing that follows.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            SwapColsParameters parameters = JsonActivityParser.MapJsonToClass<SwapColsParameters>(ActivityParameters);            
            _parameters = JsonActivityParser.ParseActivity2<SwapColsParameters>(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de intercambiar columnas
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunSwapColsEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
               

                    Variable variable = variables.GetDataTableVariable(_parameters.TableName);
                // The start column goes by name when _ColumnNameStart is non-empty, otherwise by
                // position. The inner tests decide the same for the end column.
                if (_parameters._ColumnNameStart!="" && _parameters._ColumnNameStart!=null)
                {
                    if (_parameters._ColumnNameEnd != "" && _parameters.ColumnNameEnd != null)
                    {
                        variable.Value = ((DataTable)variable.Value).SwapColumns(_parameters._ColumnNameStart, _parameters._ColumnNameEnd);
                    }
                    else
                    {
                        // Named start, positional end. _RealPosEnd is _PositionEnd minus one, so
                        // position 3 gives index 2.
                        variable.Value = ((DataTable)variable.Value).SwapColumns(_parameters._ColumnNameStart, _parameters._RealPosEnd);
                    }

                    }
                else
                {
                    if (_parameters._ColumnNameEnd != "" && _parameters._ColumnNameEnd != null)
                    {
                        // Positional start, named end.
                        variable.Value = ((DataTable)variable.Value).SwapColumns(_parameters._RealPosStart, _parameters._ColumnNameEnd);
                    }
                    else
                    {
                        // Both columns by position: start 1 and end 4 become indexes 0 and 3. With
                        // nothing resolved, the defaults -1 and 1 give -2 and 0.
                        variable.Value = ((DataTable)variable.Value).SwapColumns(_parameters._RealPosStart, _parameters._RealPosEnd);
                    }
           
                }
                // Writes the swapped table back under the variable's own name.
                variables.ModifyVariable(variable.Value, variable.Name);



                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success passes executeNextActivity false and failure passes true. Both point at
                // IdNextActivityTrue with output index 0.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
               
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Any exception is returned as a failed result holding a TableEventsException with
                // a translated generic message and the original exception inside.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex ));
            }
        }

    }

    public class SwapColsParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [ParameterWithVariables()]
        public string PositionStart { get; set; }
        [ParameterWithVariables()]
        public string PositionEnd { get; set; }
        [ParameterWithVariables()]
        public string ColumnNameStart { get; set; }
        [ParameterWithVariables()]
        public string ColumnNameEnd { get; set; }
        [JsonIgnore]
        public int _PositionStart { get; set; }= -1;
        [JsonIgnore]
        public int _PositionEnd { get; set; } = 1;
        /// <summary>
        /// The name members default to empty strings, so without a resolved name the run falls
        /// through to the positions.
        /// </summary>
        [JsonIgnore]
        public string _ColumnNameStart { get; set; } = "";
        [JsonIgnore]
        public string _ColumnNameEnd { get; set; } = "";
        [JsonIgnore]
        public int _RealPosStart { get { return _PositionStart - 1; } }
         [JsonIgnore]
        public int _RealPosEnd { get { return _PositionEnd - 1; } }
    }
}
