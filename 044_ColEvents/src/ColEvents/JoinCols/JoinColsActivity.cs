/*
 * Merges several columns of a table variable into one new column. The constructor copies the
 * source activity and parses the JSON parameters. RunJoinColsEvent selects the columns by name
 * when any names were given, otherwise by one-based positions, and joins them with the separator
 * under the new column name. It can keep the originals, and it stores the resulting table back in
 * place.
 */
using Exceptions.generic;
using System;
using System.Collections.Generic;
using DataModels;
using Translator;
using Parser;
using Extensions;
using Logger;
using System.Text.Json.Serialization;
using TableEvents;

namespace ColEvents.JoinCols
{
    internal class JoinColsActivity : BaseActivity
    {
        private JoinColsParameters _parameters;

        /// <summary>
        /// The reflection copy comes first so that ActivityParameters holds the source JSON before
        /// MapJsonToClass reads it.
        /// </summary>
        public JoinColsActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<JoinColsParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunJoinColsEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // Names win over positions: positions are used only when the name list is empty,
                // which is the case when the list keeps its initial empty value. A null list would
                // throw here and end in the generic failure result.
                if (_parameters._ColumnsName.Count == 0)
                {
                    // _RealColumnsId shifts each one-based position down by one, so positions [2,
                    // 5] select indexes [1, 4].
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).JoinCols(_parameters._RealColumnsId,_parameters._Separator, _parameters._NewColName, _parameters.KeepOriginal);
                }
                else
                {
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).JoinCols(_parameters._ColumnsName, _parameters._Separator, _parameters._NewColName, _parameters.KeepOriginal);
                }
                variables.ModifyVariable(tableVariable.Value, tableVariable.Name);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Failures are wrapped in a TableEventsException carrying the generic translated
                // message and the original exception.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
