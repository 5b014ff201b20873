/*
 * Compares two columns of a table variable and records the outcome in the table. The constructor
 * copies the source activity's properties and parses its JSON parameters. RunCompareColsEvent then
 * resolves the table, calls CompareCols with the resolved column names, operator, output column
 * and result texts, and stores the returned table under the same variable name.
 */
using Exceptions.generic;
using System;
using System.Collections.Generic;
using DataModels;
using Translator;
using Parser;
using Extensions;
using Logger;
using TableEvents;

namespace ColEvents.CompareCols
{
    internal class CompareColsActivity : BaseActivity
    {
        private CompareColsParameters _parameters;

        /// <summary>
        /// The reflection copy must run before parsing, since ActivityParameters comes from the
        /// source activity and is the JSON that MapJsonToClass reads.
        /// </summary>
        public CompareColsActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<CompareColsParameters>(ActivityParameters);
            // The parsed result replaces the mapped object; only its underscore-prefixed values
            // are used when the event runs.
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunCompareColsEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // The eight arguments are passed positionally in this fixed order. Reordering the
                // properties here would silently swap roles, for example the true and false result
                // texts.
                tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).CompareCols(_parameters._ColumnName1, _parameters._ColumnName2, _parameters._OperatorComp,
                                                                                                _parameters._ColumnNameComparison, _parameters._ResultTrue, _parameters._ResultFalse,
                                                                                                _parameters._ResultTrueCustom, _parameters._ResultFalseCustom);
                variables.ModifyVariable(tableVariable.Value, tableVariable.Name);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Every failure, including a missing or non-table variable, becomes a
                // TableEventsException with the generic translated message wrapping the original.
                // The next activity id is unchanged.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
