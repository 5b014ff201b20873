/*
 * Holds the settings for a table metadata event. It names a table and three variables meant to
 * receive the column count, the row count and the column names. Each variable name has an
 * underscore-prefixed twin, excluded from JSON, for its resolved value.
 */
using DataModels;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using Extensions;
using Logger;
using Exceptions.generic;
using Parser;
using DataModels.Parameters;
using static DataModels.BaseActivity;
using System.Text.Json.Serialization;

namespace TableEvents.GetTableMetadata
{
    public class GetTableMetadataParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        /// <summary>
        /// Used as given, since it lacks the [ParameterWithVariables] attribute that the three
        /// output names carry.
        /// </summary>
        public string TableName { get; set; }
        [ParameterWithVariables]
        public string NumberOfColsVariableName { get; set; }
        [JsonIgnore]
        public string _NumberOfColsVariableName { get; set; }
        [ParameterWithVariables]
        public string NumberOfRowsVariableName { get; set; }
        [JsonIgnore]
        public string _NumberOfRowsVariableName { get; set; }
        [ParameterWithVariables]
        public string ColsNamesVariableName { get; set; }
        [JsonIgnore]
        public string _ColsNamesVariableName { get; set; }
    }
}
