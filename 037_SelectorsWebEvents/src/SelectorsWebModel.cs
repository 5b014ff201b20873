/*
 * Parameter models for the general selectors activity. Strings marked ParameterWithVariables come
 * in pairs with a JsonIgnore underscore partner, and the activity reads the partner. Frame and the
 * Targets list are whole objects marked with class-level attributes, and each Target carries its
 * own TargetData pair.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace SelectorsWebEvents
{
    public class SelectorsWebParameters
    {
        /// <summary>
        /// Name of the variable whose value is the BrowserData holding the driver.
        /// </summary>
        public string BrowserVariableName { get; set; }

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
        public string TabUrl { get; set; }

        [JsonIgnore]
        public string _TabUrl { get; set; }

        [ParameterWithVariables]
        public string Text { get; set; }

        [JsonIgnore]
        public string _Text { get; set; }
        
        [ParameterWithVariables]
        public string AttributeToRetrieve { get; set; }
        
        [JsonIgnore]
        public string _AttributeToRetrieve { get; set; }
        public string SelectOptionBy { get; set; }
        public string ImageBase64 { get; set; }
        public string Action { get; set; }
        public string SelectorType { get; set; }
        public List<string> Attributes { get; set; }

        [ParameterWithVariables]
        public string ItemToSelect { get; set; }

        [JsonIgnore]
        public string _ItemToSelect { get; set; }

        [ParameterWithVariables]
        public string ElementName { get; set; }

        [JsonIgnore]
        public string _ElementName { get; set; }

        /// <summary>
        /// Name of the variable passed as the output target to GetAttribute, GetSelectedOption and
        /// GetSelectedValues.
        /// </summary>
        public string Output { get; set; }

        [ParameterWithVariables]
        public string TimeOut { get; set; }

        /// <summary>
        /// Seconds. RunAction multiplies it by 1000, so the default 5 allows 5000 ms for each
        /// target search.
        /// </summary>
        [JsonIgnore]
        public int _TimeOut { get; set; } = 5;

        public bool AcceptAlert { get; set; } = false;

        public bool CloseBrowser { get; set; }

        /// <summary>
        /// Passed to GetAttribute and GetSelectedOption alongside the output variable name.
        /// </summary>
        public bool Clipboard { get; set; }

        [ParameterWithVariables]
        public string OpeningTag { get; set; }

        [JsonIgnore]
        public string _OpeningTag { get; set; }

        [ClassWithVariables]
        public Target Frame { get; set; }

        /// <summary>
        /// Tried in list order; a null list means the action runs without an element.
        /// </summary>
        [ClassListWithVariables]
        public List<Target> Targets { get; set; }

        public bool? IsEditable { get; set; }

        public bool? IsClickable { get; set; }

        public bool? IsSelectable { get; set; }
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
    }

    /// <summary>
    /// One way to locate an element: TargetType selects the kind of locator that
    /// SupportMethods.SetBy builds from _TargetData.
    /// </summary>
    public class Target
    {
        public string TargetType { get; set; }

        [ParameterWithVariables]
        public string TargetData { get; set; }

        [JsonIgnore]
        public string _TargetData { get; set; }

        /// <summary>
        /// Defaults to 1; RunAction walks the targets in list order and does not read this value.
        /// </summary>
        public int Priority { get; set; } = 1;

        /// <summary>
        /// Inactive targets are filtered out before any search.
        /// </summary>
        public bool Active { get; set; } = true;
    }
}
