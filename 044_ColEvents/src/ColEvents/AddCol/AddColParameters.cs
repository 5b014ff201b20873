/*
 * Holds the add-column settings: target table, next activity id, column name, position and type.
 * Name and position each appear twice, as a string field and as an underscore-prefixed twin.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace ColEvents.AddCol
{
    public class AddColParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }

        [JsonIgnore]
        public int _ColumnPosition { get; set; } = -1;

        [ParameterWithVariables]
        public string ColumnPosition { get; set; }

        /// <summary>
        /// Turns the one-based _ColumnPosition into a zero-based index: 3 gives 2, and an untouched
        /// default of -1 gives -2.
        /// </summary>
        [JsonIgnore]
        public int _RealPos { get { return _ColumnPosition - 1; } }

        [ParameterWithVariables]
        public string ColumnName { get; set; }

        [JsonIgnore]
        public string _ColumnName { get; set; }

        public string ColumnType { get; set; }
    }
}
