/*
 * Moves one column of a table variable to a new one-based position. The source column is given
 * either by name or by its current position. The constructor copies the source activity and parses
 * its JSON parameters. RunMoveColEvent chooses the overload, stores the returned table under the
 * same variable name, and reports success or a wrapped failure.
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

namespace ColEvents.MoveCol
{
    internal class MoveColActivity : BaseActivity
    {
        private MoveColParameters _parameters;

        /// <summary>
        /// ActivityParameters has to arrive through this reflection copy before MapJsonToClass can
        /// read the parameter JSON.
        /// </summary>
        public MoveColActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<MoveColParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunMoveColEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // The start position matters only when no name is set. With a non-null name, even
                // an empty one, PositionStart is ignored.
                if (_parameters._ColumnName == null)
                {
                    // Both positions are shifted to zero-based, so moving from 1 to 3 passes
                    // indexes 0 and 2.
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).MoveColumn(_parameters._RealPosStart, _parameters._RealPosEnd);
                }
                else
                {
                    tableVariable.Value = ((System.Data.DataTable)tableVariable.Value).MoveColumn(_parameters._ColumnName, _parameters._RealPosEnd);
                }
                variables.ModifyVariable(tableVariable.Value, tableVariable.Name);
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // Any exception becomes a TableEventsException with the generic translated
                // message, and the next activity id is still passed along.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
