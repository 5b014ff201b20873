/*
 * Settings for the match-count activity. Each property marked ParameterWithVariables has an
 * underscored twin marked JsonIgnore. The activity reads only the twins, so they have to be filled
 * after JSON mapping.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace FilesEvents.Files.TextFiles.NumberOfMatchesInText
{
    public class NumberOfMatchesInTextParameters
    {
        #region Attributes

        [ParameterWithVariables]
        public string Path { get; set; }
        [JsonIgnore]
        public string _Path { get; set; } = null;

        [ParameterWithVariables]
        public string FileName { get; set; }
        [JsonIgnore]
        public string _FileName { get; set; }


        [ParameterWithVariables]
        public string TextToSearch { get; set; }
        [JsonIgnore]
        public string _TextToSearch { get; set; }

        /// <summary>
        /// False leaves the search case-insensitive.
        /// </summary>
        public bool MatchUppercase { get; set; }
        

        /// <summary>
        /// The name of the variable that receives the count, not the count itself.
        /// </summary>
        public string NumberOfMatches { get; set; }

        public Guid? IdNextActivityTrue { get; set; }

        #endregion
    }
}
