/*
 * Holds one mail filter as a Filter name and a FilterKey value. FilterKey may contain variable
 * references, and _FilterKey is kept out of JSON.
 */
using DataModels.Parameters;
using System;
using System.Text.Json.Serialization;

namespace EmailEvents.GetEmail
{
    [Serializable]
    public class EmailFilter
    {
        public string Filter { get; set; }
        [ParameterWithVariables] public string FilterKey { get; set; }
        [JsonIgnore] public string _FilterKey { get; set; }

        public EmailFilter(string filter, string filterKey)
        {
            Filter = filter;
            FilterKey = filterKey;
        }
        /// <summary>
        /// Uses empty strings rather than null so readers need no null check. _FilterKey is still
        /// left null.
        /// </summary>
        public EmailFilter()
        {
            Filter = "";
            FilterKey = "";
        }
    }
}
