/*
 * Reads metadata from a table variable and writes it into other variables named in the parameters.
 * The constructor copies the source activity and parses its JSON parameters.
 * RunGetTableMetadataEvent resolves the table and then fills up to three targets: column names,
 * column count and row count. The table itself is never changed.
 */
using Exceptions.generic;
using System;
using System.Collections.Generic;
using DataModels;
using Translator;
using Parser;
using Extensions;
using Logger;

namespace TableEvents.GetTableMetadata
{
    internal class GetTableMetadataActivity : BaseActivity
    {
        private GetTableMetadataParameters _parameters;

        /// <summary>
        /// Copying the source activity's properties first puts its JSON in ActivityParameters,
        /// which MapJsonToClass reads next.
        /// </summary>
        public GetTableMetadataActivity(BaseActivity activity, List<Variable> variables)
        {
            foreach (var prop in activity.GetType().GetProperties())
            {
                GetType().GetProperty(prop.Name).SetValue(this, prop.GetValue(activity, null), null);
            }

            var parameters = JsonActivityParser.MapJsonToClass<GetTableMetadataParameters>(ActivityParameters);
            _parameters = JsonActivityParser.ParseActivity2(parameters, variables, true);
        }

        public ActivityResult RunGetTableMetadataEvent(List<Variable> variables, ILogger? logger)
        {
            try
            {
                Variable tableVariable = CommonMethods.GetDataTableVariable(variables, _parameters.TableName);
                // Each of the three outputs is independent and is written only when its target
                // name is non-empty. If all three are empty, the event still succeeds after
                // checking that the table exists.
                if (!String.IsNullOrEmpty(_parameters._ColsNamesVariableName))
                {
                    variables.ModifyVariable(((System.Data.DataTable)tableVariable.Value).GetColumnNames(), _parameters._ColsNamesVariableName);
                }
                if(!string.IsNullOrEmpty(_parameters._NumberOfColsVariableName))
                {
                    variables.ModifyVariable(((System.Data.DataTable)tableVariable.Value).GetNumberOfCols(), _parameters._NumberOfColsVariableName);
                }
                if (!string.IsNullOrEmpty(_parameters._NumberOfRowsVariableName))
                {
                    variables.ModifyVariable(((System.Data.DataTable)tableVariable.Value).GetNumberOfRows(), _parameters._NumberOfRowsVariableName);
                }
                // Success is reported even when no output variable was named, as long as the table
                // lookup succeeded.
                return BuildActivityResult(true, false, SingleOutput, 0, _parameters.IdNextActivityTrue);
            }
            catch (Exception ex)
            {
                // A missing table, a failed write to an output variable, or any other exception is
                // wrapped with the generic translated message.
                return BuildActivityResult(false, true, SingleOutput, 0, _parameters.IdNextActivityTrue, exception: new TableEventsException(Localization.Translate("Table_ExceptionGeneric"), ex));
            }
        }
    }
}
