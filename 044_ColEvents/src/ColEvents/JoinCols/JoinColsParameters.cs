using DataModels.Parameters;
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace ColEvents.JoinCols
{
    /// <summary>
    /// Holds the join-columns settings. ColumnsName and ColumnsPosition are marked
    /// VariableWithListParameter and have list twins, while Separator and NewColName are marked
    /// ParameterWithVariables and have string twins. KeepOriginal is a plain flag passed straight
    /// through.
    /// </summary>
    public class JoinColsParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }

        /// <summary>
        /// Initialised to an empty list, so the activity's Count check works without a null test
        /// when no names are supplied.
        /// </summary>
        [JsonIgnore]
        public List<string> _ColumnsName { get; set; } = new List<string>();

        [VariableWithListParameter]
        public string ColumnsName { get; set; }

        [JsonIgnore]
        public List<int> _ColumnsPosition { get; set; } = new List<int>();

        [VariableWithListParameter]
        public string ColumnsPosition { get; set; }

        /// <summary>
        /// Recomputed on every read by subtracting one from each position: [1, 3] yields [0, 2],
        /// and an empty position list yields an empty list.
        /// </summary>
        [JsonIgnore]
        public List<int> _RealColumnsId { get { return _ColumnsPosition.Select(x => x - 1).ToList(); } }

        [ParameterWithVariables]
        public string Separator { get; set; }

        [JsonIgnore]
        public string _Separator { get; set; }

        [ParameterWithVariables]
        public string NewColName { get; set; }

        [JsonIgnore]
        public string _NewColName { get; set; }

        public bool KeepOriginal { get; set; }
    }
}
