using System;
using System.Collections.Generic;

namespace KeyboardEvents.PulsationKey
{
    public class PulsationKeyParameters
    {
        public Guid? IdNextActivityTrue { get; set; }
        public List<string> Keys { get; set; } = new List<string>();
        public string PulsationType { get; set; }
    }
}
