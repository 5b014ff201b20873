using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace MouseEvents.Mouse
{
    public class MouseParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public bool Move { get; set; }
        public bool AbsolutePosition { get; set; }
        public bool Click { get; set; }
        public bool ButtonPress { get; set; }
        public bool ButtonRelease { get; set; }
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public int Delay { get; set; }
        // LEFT_BUTTON, RIGHT_BUTTON o CENTRAL_BUTTON
        public string Button { get; set; } = "LEFT_BUTTON";

        [ParameterWithVariables]
        public string ClickCount { get; set; }
        [JsonIgnore]
        public int _ClickCount { get; set; }

        [ParameterWithVariables]
        public string Interval { get; set; }
        [JsonIgnore]
        public int _Interval { get; set; }
    }
}
