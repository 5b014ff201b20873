/*
 * Joins two table variables on one column from each and stores the result as a table variable. The
 * constructor copies the source activity and parses its JSON parameters. JoinTablesEvent resolves
 * both tables, checks the three required names, and calls JoinTables. It then either updates an
 * existing variable or adds a new one of type Table. Unlike the other table events, it keeps its
 * own translated errors instead of replacing them with the generic message.
 */
using Exceptions.generic;
using System;
using System.Collections.Generic;
using DataModels;
using Translator;
using Parser;
using Extensions;
using Logger;
using System.Data;
using GlobalVariables;

namespace TableEvents.JoinTables
{
    internal class JoinTablesActivity : BaseActivity
    {
        private JoinTablesParameters _parameters;

        /// <summary>
        /// The reflection copy supplies ActivityParameters, which MapJsonToClass needs immediately
        /// afterwards.
        /// </summary>
        public JoinTablesActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<JoinTablesParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult JoinTablesEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                // Both tables are resolved before any name check. A missing or non-table variable
                // therefore fails first, with the not-a-table message.
                Variable tableVariable1 = CommonMethods.GetDataTableVariable(variables, _parameters.Table1);
                Variable tableVariable2 = CommonMethods.GetDataTableVariable(variables, _parameters.Table2);
                // The checks run in a fixed order: join column for table 1, then for table 2, then
                // the output name. Only the first failing one is reported.
                if (String.IsNullOrEmpty(_parameters._ColumnNameTable1))
                {
                    throw new TableEventsException(Localization.Translate("Table_ExceptionTable1Mandatory"));
                }
                if (String.IsNullOrEmpty(_parameters._ColumnNameTable2))
                {
                    throw new TableEventsException(Localization.Translate("Table_ExceptionTable2Mandatory"));
                }
                if (String.IsNullOrEmpty(_parameters._NewTableName))
                {
                    throw new TableEventsException(Localization.Translate("Table_ExceptionOutputTableName"));
                }
                // JoinTables receives _NewTableName, while the lookup and storage on the next
                // lines use NewTableName.
                DataTable newTable = ((System.Data.DataTable)tableVariable1.Value).JoinTables((System.Data.DataTable)tableVariable2.Value, _parameters._ColumnNameTable1,_parameters._ColumnNameTable2, _parameters._NewTableName);
                // An existing variable is overwritten in place; otherwise a new one is appended
                // with the "Table" entry from Globals.VariableTypes.
                if (variables.ContainsVariable(_parameters.NewTableName)) variables.ModifyVariable(newTable, _parameters.NewTableName);
                else variables.Add(new Variable(_parameters.NewTableName, Globals.VariableTypes["Table"], newTable));
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch(TableEventsException ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: ex);
            }
            catch (Exception ex)
            {
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
