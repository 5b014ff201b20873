/*
 * Parameters for opening a browser. BrowserName is the variable that will hold the driver and
 * BrowserType picks the driver kind. Each ParameterWithVariables string has a JsonIgnore
 * underscore partner, and the activity reads that partner.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace SelectorsWebEvents.OpenBrowser
{
    public class OpenBrowserParameters
    {
        public string BrowserName { get; set; }
        public string BrowserType { get; set; }
        
        [ParameterWithVariables]
        public string Url { get; set; }
        
        [JsonIgnore]
        public string _Url { get; set; }
        
        [ParameterWithVariables]
        public string ProxyAddress { get; set; }
        
        [JsonIgnore]
        public string _ProxyAddress { get; set; }

        [ParameterWithVariables]
        public string ProxyPort { get; set; }

        /// <summary>
        /// Numeric port passed to InitDriver; it stays 0 unless set after deserialization.
        /// </summary>
        [JsonIgnore]
        public int _ProxyPort { get; set; }

        [ParameterWithVariables]
        public string ProxyUsername { get; set; }

        [JsonIgnore]
        public string _ProxyUsername { get; set; }

        /// <summary>
        /// Has no underscore partner, so it is used exactly as deserialized.
        /// </summary>
        public string ProxyPassword { get; set; }

        public bool AcceptInsecureCertificates { get; set; } = false;
        public Guid? IdNextActivityTrue { get; set; }
    }
}
