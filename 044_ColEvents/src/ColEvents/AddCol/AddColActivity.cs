/*
 * Adds a column to a table held in the run's variables. The constructor copies the source
 * activity's state and parses its JSON parameters. RunAddColEvent then fetches the table variable,
 * inserts the column at the converted position and type, and writes the table back. It reports
 * either success or a wrapped failure.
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

namespace ColEvents.AddCol
{
    internal class AddColActivity : BaseActivity
    {
        private AddColParameters _parameters;

        /// <summary>
        /// Properties are copied by name through reflection first, because ActivityParameters must
        /// already hold the source activity's JSON when MapJsonToClass reads it below.
        /// </summary>
        public AddColActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<AddColParameters>(ActivityParameters);
            // Only the object returned by ParseActivity2 is kept, and RunAddColEvent reads its
            // underscore-prefixed values from it.
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunAddColEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // The table returned by AddColumn replaces the variable's value, and
                // ModifyVariable then stores it back under the same name.
                tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).AddColumn(_parameters._ColumnName, _parameters._RealPos, _parameters.ColumnType);
                variables.ModifyVariable(tableVariable.Value, tableVariable.Name);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any exception, including the not-a-table error from GetDataTableVariable, is
                // wrapped with the generic translated message. The failure result still carries
                // IdNextActivityTrue.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
