/*
 * Parameters for the navigate event. Each string marked ParameterWithVariables has a JsonIgnore
 * partner with a leading underscore that RunNavigate reads, so JSON never fills the partner
 * directly.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace SelectorsWebEvents.Navigate
{
    public class NavigateParameters
    {
        public string Browser { get; set; }
        public string Action { get; set; }
        
        [ParameterWithVariables]
        public string Url { get; set; }
        
        [JsonIgnore]
        public string _Url { get; set; }

        [ParameterWithVariables]
        public string Path { get; set; }

        [JsonIgnore]
        public string _Path { get; set; }

        [ParameterWithVariables]
        public string FileName { get; set; }

        [JsonIgnore]
        public string _FileName { get; set; }

        [ParameterWithVariables]
        public string TimeOut { get; set; }

        [ParameterWithVariables]
        public string IndexTab { get; set; }

        /// <summary>
        /// Timeout in seconds. It stays 5 unless set after deserialization and is used only by
        /// CloseAlert.
        /// </summary>
        [JsonIgnore]
        public int _TimeOut { get; set; } = 5;

        /// <summary>
        /// Tab index for SwitchToTab; it stays 0 unless set after deserialization.
        /// </summary>
        [JsonIgnore]
        public int _IndexTab { get; set; } = 0;

        public bool AcceptAlert { get; set; } = false;
   
        public bool CloseBrowser { get; set; }

        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }
}
