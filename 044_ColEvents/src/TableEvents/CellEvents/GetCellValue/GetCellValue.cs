/*
 * Reads one cell of a table stored in the workflow variables and stores its value in another
 * variable. Execute builds a GetCellValueActivity, which copies the incoming activity's public
 * properties onto itself and then parses its parameter JSON into GetCellValueParameters.
 * GetCellValueEvent finds the table by name and reads the cell, by column name when one was
 * resolved and otherwise by 1-based column position. It then writes the result under
 * OutputVariable. Exceptions are turned into a failed ActivityResult that carries a localized
 * TableEventsException.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Parser;
using DataModels.Execution;
using DataModels.Parameters;
using System.Text.Json.Serialization;
using System.Reflection;
using System.Data;
using static DataModels.BaseActivity;

namespace TableEvents.CellEvents.GetCellValue
{
    public class GetCellValue : IEvent
    {
        public string EventName { get; set; } = "DataTableGetCellValue";
        public string Description { get; set; } = "EditCell Event";


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // Parameters are re-resolved against the current variables each time the event runs.
            var eventActivity = new GetCellValueActivity(activity, contextExecutionData.Variables);

            return eventActivity.GetCellValueEvent(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // A shallow copy covers all state, which is just the two string properties.
            var clone = (GetCellValue)this.MemberwiseClone();
            return clone;
        }
    }

    internal class GetCellValueActivity : BaseActivity
    {
        private GetCellValueParameters _parameters;

        public GetCellValueActivity(BaseActivity activity, List<Variable> variables)
        {
            // Each public property of the passed activity is copied by name. A property missing
            // from GetCellValueActivity makes GetProperty return null and the copy throw.
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            // ActivityParameters was set by the copy loop above, so these two steps depend on
            // running after it.
            var parametersJson = JsonActivityParser.MapJsonToClass<GetCellValueParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<GetCellValueParameters>(parametersJson, variables, true);
        }

        public ActivityResult GetCellValueEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable Table = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
               
                object resultValue;
                // Name wins over position. For example, with ColumnName "Price" and ColumnPosition
                // "2", the cell is read from column "Price".
                if (!String.IsNullOrEmpty(_parameters._ColumnName))
                {
                    resultValue = ((DataTable)Table.Value).GetCellValue(_parameters._ColumnName, _parameters._RealRowPos);
                }
                else
                {

                    // Both positions are shifted to 0-based here, so ColumnPosition 2 and
                    // RowPosition 1 read column index 1, row index 0.
                    resultValue = ((DataTable)Table.Value).GetCellValue(_parameters._RealColPos, _parameters._RealRowPos);
                }
                // The cell value is stored as it was returned, not converted to a string.
                // OutputVariable is used as given, without variable resolution.
                variables.ModifyVariable(resultValue, _parameters.OutputVariable);
                   
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // A failed read or store leaves the output variable as it was and returns a failed
                // result with the original exception nested.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default, new TableEventsException(Translator.Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }

        }
    }

    /// <summary>
    /// The underscore-prefixed properties are JsonIgnore'd and hold the resolved forms of the
    /// matching [ParameterWithVariables] strings.
    /// </summary>
    public class GetCellValueParameters 
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }
        [ParameterWithVariables]
        public string ColumnPosition { get; set; }
        [JsonIgnore]
        public int _ColumnPosition { get; set; }
        [ParameterWithVariables]
        public string ColumnName { get; set; }
        [JsonIgnore]
        public string _ColumnName { get; set; }
        [ParameterWithVariables]
        public string RowPosition { get; set; }
        [JsonIgnore]
        public int _RowPosition { get; set; }
        /// <summary>
        /// 1-based row position becomes a 0-based index: 1 gives 0, and an unset 0 gives -1.
        /// </summary>
        [JsonIgnore]
        public int _RealRowPos
        {
            get { return _RowPosition - 1; }
        }
        /// <summary>
        /// 1-based column position becomes a 0-based index. It is consulted only when _ColumnName
        /// is null or empty.
        /// </summary>
        [JsonIgnore]
        public int _RealColPos
        {
            get { return _ColumnPosition - 1; }
        }
        /// <summary>
        /// Name of the variable that receives the cell value. It has no [ParameterWithVariables]
        /// attribute, unlike the column and row inputs.
        /// </summary>
        public string OutputVariable { get; set; }

    }

}
