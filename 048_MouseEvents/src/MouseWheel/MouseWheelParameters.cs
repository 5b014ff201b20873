/*
 * Holds the wheel activity's settings. The string fields come from the activity JSON and may refer
 * to variables. Their JsonIgnore'd int twins hold the resolved numbers that the activity uses.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace MouseEvents.MouseWheel
{
    public class MouseWheelParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        // Up o Down
        public string UpDown { get; set; } = "Up";

        [ParameterWithVariables]
        public string ScrollTimes { get; set; }
        [JsonIgnore]
        public int _ScrollTimes { get; set; }

        [ParameterWithVariables]
        public string Interval { get; set; }
        [JsonIgnore]
        public int _Interval { get; set; }
    }
}
