using DataModels.Parameters;
using System;
using Newtonsoft.Json;

namespace ColEvents.MoveCol
{
    /// <summary>
    /// Holds the move-column settings: table name, next activity id, optional source column name,
    /// and start and end positions. Each position is stored as a string and as an int twin.
    /// </summary>
    public class MoveColParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }

        [JsonIgnore]
        public string _ColumnName { get; set; }

        [ParameterWithVariables]
        public string PositionStart { get; set; }
        [JsonIgnore]
        public int _PositionStart { get; set; }

        [ParameterWithVariables]
        public string PositionEnd { get; set; }
        [JsonIgnore]
        public int _PositionEnd { get; set; }

        [ParameterWithVariables]
        public string ColumnName { get; set; } = null;

        /// <summary>
        /// Zero-based start index derived from _PositionStart: 2 gives 1, and the int default 0
        /// gives -1.
        /// </summary>
        [JsonIgnore]
        public int _RealPosStart { get { return _PositionStart - 1; } }

        /// <summary>
        /// Zero-based target index, used by both move overloads: 5 gives 4.
        /// </summary>
        [JsonIgnore]
        public int _RealPosEnd { get { return _PositionEnd - 1; } }
    }
}
