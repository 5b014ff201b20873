/*
 * Keeps only chosen columns of a table held in a workflow variable, either replacing that table or
 * storing the selection as a new table variable. Execute builds a SelectColActivity, which copies
 * the incoming activity's properties and resolves its JSON parameters against the variables, then
 * runs SelectColEvent once. Columns are taken by name when any names were resolved. Otherwise they
 * are taken by 1-based positions converted to zero-based indexes.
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
using Parser;
using System.Linq;
using DataModels.Parameters;
using TableEvents;

namespace ColEvents.SelectCol
{
    public class SelectCol : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableSelectCol";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "DataTableSelectCol Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
          
            // A new activity is built per call, so parameters are resolved against the variables
            // as they are at that moment.
            SelectColActivity eventActivity = new(activity, contextExecutionData.Variables);
            var result = eventActivity.SelectColEvent(contextExecutionData.Variables, logger);
            return result;
        }

        public object Clone()
        {
            var clone = (SelectCol)MemberwiseClone();
            return clone;
        }
    }

    class SelectColActivity : BaseActivity
    {
        private SelectColParameters _parameters;

        public SelectColActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                // Copies each public property of the given activity by name, so ActivityParameters
                // is in place before the parsing below.
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            SelectColParameters parameters = JsonActivityParser.MapJsonToClass<SelectColParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de seleccionar una columna
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult SelectColEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable variable = variables.GetDataTableVariable(_parameters.TableName);
                // The branch depends on the raw NewTableName, while the name the selection is
                // stored under is the resolved _NewTableName. In this branch the source variable's
                // Value is not reassigned.
                if (!string.IsNullOrEmpty(_parameters.NewTableName))
                {
                    DataTable SelectedTable = new();
                    // _ColumnsName starts as an empty list, so Count is zero unless names were
                    // resolved. In that case the positions in _RealColumnId are used instead.
                    if (_parameters._ColumnsName.Count > 0)
                    {
                        SelectedTable = ((DataTable)variable.Value).SelectCols(_parameters._ColumnsName);
                    }
                    else
                    {
                        SelectedTable = ((DataTable)variable.Value).SelectCols(_parameters._RealColumnId);
                    }
                    // Only the Value of this Variable reaches ModifyVariable, and the table is
                    // stored under _NewTableName.
                    Variable newTable = new(_parameters._NewTableName, Globals.VariableTypes["Table"], SelectedTable);
                    variables.ModifyVariable(newTable.Value, _parameters._NewTableName);
                }
                else
                {
                    // Without a new table name, the selection replaces the source table's value.
                    if (_parameters._ColumnsName.Count > 0)
                    {
                        variable.Value = ((DataTable)variable.Value).SelectCols(_parameters._ColumnsName);
                        variables.ModifyVariable(variable.Value, _parameters.TableName);
                    }
                    else
                    {
                        variable.Value = ((DataTable)variable.Value).SelectCols(_parameters._RealColumnId);
                        variables.ModifyVariable(variable.Value, _parameters.TableName);
                    }
                }

                
                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success passes executeNextActivity false with IdNextActivityTrue as the next
                // activity. The failure path below passes true with the same target.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
               
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Any exception, such as an unknown column or table, is returned as a failed
                // result holding a TableEventsException with a translated message and the original
                // exception inside.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }
    public class SelectColParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [VariableWithListParameter()]
        public string ColumnsName { get; set; }
        [VariableWithListParameter()]
        public string ColumnsPosition { get; set; }
        [ParameterWithVariables()]
        public string NewTableName { get; set; }
        [JsonIgnore]
        public List<string> _ColumnsName { get; set; } = new List<string>();
        [JsonIgnore]
        public List<int> _ColumnsPosition { get; set; } = new List<int>();
        [JsonIgnore]
        public string _NewTableName { get; set; } = "";
        /// <summary>
        /// Recomputed on each read: positions [1, 3] give indexes [0, 2]. An empty _ColumnsPosition
        /// gives an empty list.
        /// </summary>
        [JsonIgnore]
        public List<int> _RealColumnId { get { return _ColumnsPosition.Select(x => x - 1).ToList(); } }
    }
}
