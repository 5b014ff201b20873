/*
 * Keeps only the rows of a table held in a workflow variable that satisfy a condition. Execute
 * builds a RowFilterActivity, which copies the incoming activity's properties and resolves its
 * JSON parameters, then runs it once. For each row, the run step rewrites every rule's
 * _CondInitial to that row's cell and evaluates the whole ConditionBuilder. Matching rows are
 * copied into an empty table with the same columns, which then replaces the original.
 */
using DataModels;
using TableEvents;
using TableEvents.ConditionalParameters;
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

namespace RowEvents.RowFilter
{
    public class RowFilter : IEvent
    {
        /// <summary>
        /// Nombre del evento a mostrar
        /// </summary>
        public string EventName { get; set; } = "DataTableRowFilter";
        /// <summary>
        /// Descripcion del evento a mostrar en el DOM
        /// </summary>
        public string Description { get; set; } = "RowFilter Event";

        public async Task<ActivityResult> Execute(ExecutionContext.IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {


            RowFilterActivity eventActivity = new(activity, contextExecutionData.Variables);

            var result = eventActivity.RunRowFilterEvent(contextExecutionData.Variables, logger);

            return result;
        }

        public object Clone()
        {
            var clone = (RowFilter)MemberwiseClone();
            return clone;
        }
    }

    class RowFilterActivity : BaseActivity
    {
        private RowFilterParameters _parameters;

        public RowFilterActivity(BaseActivity activity, List<Variable> variables)
        {
            //Copias las porpiedades del baseActivity
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity));
            }
            RowFilterParameters parameters = JsonActivityParser.MapJsonToClass<RowFilterParameters>(ActivityParameters);            
            _parameters = JsonActivityParser.ParseActivity2<RowFilterParameters>(parameters, variables);
        }

        /// <summary>
        /// Ejecuta la actividad de filtrar las filas de una tabla
        /// </summary>
        /// <returns> ActivityResult</returns>
        public ActivityResult RunRowFilterEvent(List<Variable> variables, ILogger logger)
        {
            try
            {

                Variable variable = variables.GetDataTableVariable(_parameters.TableName);
                ConditionBuilder condition = _parameters.Condition;

                DataTable dtIn = (DataTable)variable.Value;
                // DataTable.Clone copies the column structure without rows, so dtOut starts empty
                // with matching columns.
                DataTable dtOut = dtIn.Clone();


                bool useRowNumbers = true;
                // Only the exact value "ColumnName" selects cells by name. The default
                // "ColumnPosition", or any other value, uses 1-based numbers.
                if (_parameters.Column == "ColumnName") useRowNumbers = false;

                // Evaluate each Row
                foreach (DataRow row in dtIn.Rows)
                {
                    // Modify input parameter for the condition, setting the value of the current row
                    // The getParameterValue not builted to work with condition parameters tha are Row[1] or Row["Name"]
                    foreach (ConditionGroup group in condition.ConditionGroups)
                        foreach (Condition rule in group.Conditions)
                        {
                            // Evaluate VariableList parameters
                            rule._CondInitial = JsonActivityParser.GetParameterValue(rule.CondInitial, typeof(string), false, variables, "")?.ToString();

                            // CondInitial is resolved afresh for every row, so the cell value
                            // written into _CondInitial for one row never carries into the next.
                            if (useRowNumbers)
                            {
                                // Numbers are 1-based: a resolved "2" reads row[1]. A value that
                                // is not an integer makes int.Parse throw, which ends in the
                                // failure result.
                                rule._CondInitial = row[int.Parse(rule._CondInitial) - 1].ToString();
                            }
                            else
                            {
                                // An unknown column name makes the row indexer throw, which ends
                                // in the failure result.
                                rule._CondInitial = row[rule._CondInitial].ToString();
                            }
                        }



                    // If filtering criteria is met then add the row to 'Outupt' table
                    if (ConditionalEvaluator.EvaluateCondition(condition, variables, true)) dtOut.Rows.Add(row.ItemArray);
                }

                // The filtered copy replaces the variable's value under the same name. With no
                // matching rows, or an empty input, it is an empty table with the original
                // columns.
                variables.ModifyVariable(dtOut,variable.Name);

                bool resultExecution = true;
                bool executeNextActivity = false;
                Guid? nextActivity = _parameters.IdNextActivityTrue;

                // Success passes executeNextActivity false with IdNextActivityTrue and output
                // index 0.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, null);

            }
            catch (Exception ex)
            {
                bool resultExecution = false;
                bool executeNextActivity = true;
                Guid? nextActivity = _parameters.IdNextActivityTrue;
                // Any exception returns a failed result holding a translated TableEventsException
                // with the original exception inside.
                return BuildActivityResult(resultExecution, executeNextActivity, SingleOutput, 0, nextActivity, null, new TableEventsException(Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }
        }

    }

    public class RowFilterParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        /// <summary>
        /// Compared as an exact string in the run step.
        /// </summary>
        public string Column { get; set; } = "ColumnPosition";
        /// <summary>
        /// Its Condition objects are changed during the run, as each row writes into their
        /// _CondInitial.
        /// </summary>
        public ConditionBuilder Condition { get; set; }
    }
}
