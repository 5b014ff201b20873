/*
 * Removes one column from a table variable, chosen either by name or by one-based position. The
 * constructor copies the source activity by reflection and parses its JSON parameters.
 * RunDeleteColEvent picks the removal overload, writes the resulting table back under its variable
 * name, and returns a success or wrapped-failure result.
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

namespace ColEvents.DeleteCol
{
    internal class DeleteColActivity : BaseActivity
    {
        private DeleteColParameters _parameters;

        /// <summary>
        /// ActivityParameters must be copied from the source activity before parsing, because
        /// MapJsonToClass reads it immediately afterwards.
        /// </summary>
        public DeleteColActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<DeleteColParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunDeleteColEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // A name takes priority over a position whenever it is non-null, even if it is an
                // empty string; only a null name falls through to the position overload.
                if (_parameters._ColumnName != null)
                {
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).RemoveColumn(_parameters._ColumnName);
                }
                else
                {
                    // The position path uses _RealPos, so a column position of 1 removes index 0.
                    // An untouched position gives -2.
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).RemoveColumn(_parameters._RealPos);
                }
                variables.ModifyVariable(tableVariable.Value, tableVariable.Name);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any exception is wrapped in a TableEventsException with the generic translated
                // message, keeping the original as the inner exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
