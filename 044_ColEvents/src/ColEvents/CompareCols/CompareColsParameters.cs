/*
 * Carries the compare-columns settings. Each setting configurable through variables comes as a
 * pair: a string marked ParameterWithVariables and an underscore twin marked with Newtonsoft's
 * JsonIgnore. CompareColsActivity reads only the underscore twins, and only TableName and
 * IdNextActivityTrue are used directly.
 */
using DataModels.Parameters;
using System;
using Newtonsoft.Json;

namespace ColEvents.CompareCols
{
    public class CompareColsParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public string TableName { get; set; }

        [JsonIgnore]
        public string _ColumnName1 { get; set; }

        [ParameterWithVariables]
        public string ColumnName1 { get; set; }

        [JsonIgnore]
        public string _ColumnName2 { get; set; }

        [ParameterWithVariables]
        public string ColumnName2 { get; set; }

        [JsonIgnore]
        public string _OperatorComp { get; set; }

        [ParameterWithVariables]
        public string OperatorComp { get; set; }

        [JsonIgnore]
        public string _ColumnNameComparison { get; set; }

        [ParameterWithVariables]
        public string ColumnNameComparison { get; set; }

        [JsonIgnore]
        public string _ResultTrue { get; set; }

        [ParameterWithVariables]
        public string ResultTrue { get; set; }

        [JsonIgnore]
        public string _ResultFalse { get; set; }

        [ParameterWithVariables]
        public string ResultFalse { get; set; }

        /// <summary>
        /// The custom true and false texts are passed to CompareCols next to ResultTrue and
        /// ResultFalse, so both kinds of result value reach the comparison together.
        /// </summary>
        [JsonIgnore]
        public string _ResultTrueCustom { get; set; }

        [ParameterWithVariables]
        public string ResultTrueCustom { get; set; }

        [JsonIgnore]
        public string _ResultFalseCustom { get; set; }

        [ParameterWithVariables]
        public string ResultFalseCustom { get; set; }
    }
}
