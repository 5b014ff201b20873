/*
 * Joins two tables from the workflow variables into one and stores it under a resolved new name.
 * Execute builds a ConcatenateTablesActivity, which copies the incoming activity's public
 * properties and parses its parameter JSON into ConcatenateTablesParameters.
 * ConcatenateTablesEvent fetches both tables by name, concatenates them, and writes the result
 * variable. Unless KeepOriginal is set, it then removes the two source variables, sparing any
 * whose name equals the new table's name. Exceptions become a failed ActivityResult that carries a
 * localized TableEventsException.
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

namespace TableEvents.ConcatenateTables
{
    public class ConcatenateTables : IEvent
    {
        public string EventName { get; set; } = "DataTableConcatenateTables";
        public string Description { get; set; } = "ConcatenateTables Event";

        
        public async Task<ActivityResult> Execute(IExecutionContextData contextExecutionData, BaseActivity activity, ILogger logger, CancellationToken cancellationToken)
        {
            // The activity is rebuilt per call so the new table name is resolved against current
            // variables.
            var eventActivity = new ConcatenateTablesActivity(activity, contextExecutionData.Variables);

            return eventActivity.ConcatenateTablesEvent(contextExecutionData.Variables, logger);
        }

        public object Clone()
        {
            // Shallow copy is sufficient because the event holds only two strings.
            var clone = (ConcatenateTables)this.MemberwiseClone();
            return clone;
        }
    }

    internal class ConcatenateTablesActivity : BaseActivity
    {
        private ConcatenateTablesParameters _parameters;

        public ConcatenateTablesActivity(BaseActivity activity, List<Variable> variables)
        {
            // Properties are copied by name onto ConcatenateTablesActivity. One that this type
            // lacks would make GetProperty return null and SetValue throw.
            foreach (PropertyInfo property in activity.GetType().GetProperties())
            {
                this.GetType().GetProperty(property.Name).SetValue(this, property.GetValue(activity, null), null);
            }
            // Relies on ActivityParameters having been copied in by the loop above.
            var parametersJson = JsonActivityParser.MapJsonToClass<ConcatenateTablesParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2<ConcatenateTablesParameters>(parametersJson, variables, true);

        }

        
        public ActivityResult ConcatenateTablesEvent(List<Variable> variables, ILogger logger)
        {
            try
            {
                Variable Table1 = CommonMethods.GetDataTableVariable(variables, _parameters.Table1);
                Variable Table2 = CommonMethods.GetDataTableVariable(variables, _parameters.Table2);

                // The second table is concatenated onto the first. PreserveChanges and the
                // resolved _NewTableName are passed through to ConcatTables.
                var resultTable = ((DataTable)Table1.Value).ConcatTables((DataTable)Table2.Value, _parameters.PreserveChanges, _parameters._NewTableName);
                // This Variable is built with the unresolved NewTableName, but only its Value is
                // used. The stored name comes from _NewTableName on the next line.
                var newVariable = new Variable(_parameters.NewTableName, GlobalVariables.Globals.VariableTypes["Table"], resultTable, false, false, true);
                variables.ModifyVariable(newVariable.Value, _parameters._NewTableName);
                // Removal happens only after the result is stored, so the sources are still
                // readable while concatenating.
                if(!_parameters.KeepOriginal)
                {
                    // A source whose name equals the new name now holds the result, so removing it
                    // would drop the concatenated table. For example, with Table1 "A", Table2 "B"
                    // and new name "A", only "B" is removed.
                    if (Table1.Name != _parameters._NewTableName) variables.Remove(Table1);
                    if (Table2.Name != _parameters._NewTableName) variables.Remove(Table2);
                }

                // The next activity is IdNextActivityTrue on success and also on failure below.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any exception, such as a missing source table, is wrapped with a localized
                // message. In that case the variable list is changed only by steps that finished
                // before the failure.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, default, new TableEventsException(Translator.Localization.Translate("Table_ExceptionGeneric", "BasicPackageTranslator"), ex));
            }

        }
    }

    /// <summary>
    /// Table1 and Table2 are variable names used as given. Only NewTableName goes through variable
    /// resolution.
    /// </summary>
    public class ConcatenateTablesParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Table1 { get; set; }
        public string Table2 { get; set; }
        [ParameterWithVariables]
        public string NewTableName { get; set; }
        /// <summary>
        /// Starts as an empty string rather than null until resolution fills it.
        /// </summary>
        [JsonIgnore]
        public string _NewTableName { get; set; } = "";
        public bool PreserveChanges { get; set; }
        /// <summary>
        /// When false, the source variables are removed after concatenation.
        /// </summary>
        public bool KeepOriginal { get; set; }
    }
}
