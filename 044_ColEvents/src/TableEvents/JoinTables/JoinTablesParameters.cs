/*
 * Holds the two-table join settings: both table variable names, the join column for each, the
 * output table name and the next activity id. The column and output names each have an underscore
 * twin.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace TableEvents.JoinTables
{
    public class JoinTablesParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string Table1 { get; set; }
        public string Table2 { get; set; }

        [JsonIgnore]
        public string _ColumnNameTable1 { get; set; }

        [ParameterWithVariables]
        public string ColumnNameTable1 { get; set; }

        [JsonIgnore]
        public string _ColumnNameTable2 { get; set; }

        [ParameterWithVariables]
        public string ColumnNameTable2 { get; set; }

        /// <summary>
        /// Defaults to an empty string, so if it is never filled, the activity's output-name check
        /// fails with its specific message.
        /// </summary>
        [JsonIgnore]
        public string _NewTableName { get; set; } = "";

        [ParameterWithVariables]
        public string NewTableName { get; set; }
    }
}
