/*
 * Runs a table event that overwrites one cell of a table stored in the workflow variables. Execute
 * builds an EditCellActivity, whose constructor first copies the incoming activity's public
 * properties onto itself and then parses its parameter JSON into EditCellParameters against the
 * current variables. RunEditCellEvent looks up the table by name and edits the cell. It addresses
 * the column by its resolved name when one is present, and otherwise by position. Every outcome,
 * success or exception, becomes an ActivityResult pointing to IdNextActivityTrue.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using GlobalVariables;
using Logger;
using Exceptions.generic;
using Parser;
using DataModels.Parameters;
using static DataModels.BaseActivity;
using System.Text.Json.Serialization;
using System.Reflection;
using System.Data;

namespace TableEvents.CellEvents.EditCell
{
    public class EditCell : IEvent
    {
        public string EventName { get; set; } = "DataTableEditCell";
        public string Description { get; set; } = "DataTableEditCell Event";


        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // A fresh activity is built on each call, so parameters are resolved against the
            // variables as they are at that moment.
            var eventActivity = new EditCellActivity(activity, contextExecutionData.Variables);

            return eventActivity.RunEditCellEvent(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // A shallow copy is enough here because the only state is the two string properties.
            var clone = (EditCell)this.MemberwiseClone();
            return clone;
        }
    }

    internal class EditCellActivity : BaseActivity
    {
        private EditCellParameters _parameters;

        public EditCellActivity(BaseActivity activity, List<Variable> variables)
        {
            // Properties are matched by name, so every public property of the passed activity's
            // runtime type must also exist on EditCellActivity. If one is missing, GetProperty
            // returns null and SetValue throws.
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            // ActivityParameters is one of the properties copied by the loop above, so this must
            // run after it.
            var parametersJson = JsonActivityParser.MapJsonToClass<EditCellParameters>(ActivityParameters);
            // The run method reads only the underscore-prefixed values, which are marked
            // JsonIgnore. They therefore come from this resolution step rather than straight from
            // the JSON.
            _parameters = JsonActivityParser.ParseActivity2<EditCellParameters>(parametersJson, variables, true);
        }

        public ActivityResult RunEditCellEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable Table = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);


                // A resolved column name takes precedence over position. A null or empty name
                // falls back to _RealColPos.
                if (!String.IsNullOrEmpty(_parameters._ColumnName))
                {

                    ((DataTable)Table.Value).EditCellValue(_parameters._ColumnName, _parameters._RealRowPos, _parameters._NewValue);
                }
                else
                {

                    ((DataTable)Table.Value).EditCellValue(_parameters._RealColPos, _parameters._RealRowPos, _parameters._NewValue);
                }

                // The next activity is IdNextActivityTrue on success and, below, on failure as
                // well.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any exception, such as an unknown table name or a value that is not a DataTable,
                // is wrapped with a localized message and kept as the inner exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default, new TableEventsException(Translator.Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }

        }
    }
    /// <summary>
    /// Each [ParameterWithVariables] string has an underscore-prefixed twin that holds its resolved
    /// value. TableName has no such attribute and is used as given.
    /// </summary>
    public class EditCellParameters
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
        [ParameterWithVariables]
        public string NewValue { get; set; }
        [JsonIgnore]
        public string _NewValue { get; set; }
        /// <summary>
        /// Converts the 1-based position to a 0-based index: a RowPosition of 1 gives 0 and 3 gives
        /// 2, while an unset 0 gives -1.
        /// </summary>
        [JsonIgnore]
        public int _RealRowPos
        {
            get { return _RowPosition - 1; }
        }
        /// <summary>
        /// Same 1-based to 0-based shift for columns. It is used only when no column name is given.
        /// </summary>
        [JsonIgnore]
        public int _RealColPos
        {
            get { return _ColumnPosition - 1; }
        }
    }
}
