using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace KeyboardEvents.Write
{
    public class WriteParameters
    {
        public Guid? IdNextActivityTrue { get; set; }

        [ParameterWithVariables]
        public string Text { get; set; }
        [JsonIgnore]
        public string _Text { get; set; }

        [ParameterWithVariables]
        public string TimeBetweenKeys { get; set; }
        [JsonIgnore]
        public int _TimeBetweenKeys { get; set; }
    }
}
