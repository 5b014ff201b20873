/*
 * Holds the image activity's settings as deserialized from JSON: which images to search for, where
 * to go next on success or failure, and which mouse actions to perform.
 */
using DataModels.Parameters;
using Engine.MouseKeyboard;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace ImagesEvents
{
    public class ImagesParameters
    {
        public List<Guid?> ImageIds { get; set; } = new List<Guid?>();
        public Guid? IdNextActivityTrue { get; set; }
        public Guid? IdNextActivityFalse { get; set; }
        public bool CheckImageNotFound { get; set; }

        /// <summary>
        /// Each string setting that may contain variables has a JsonIgnore int twin that
        /// deserialization never fills. _TimeOut is used as milliseconds, and 0 means a single
        /// attempt.
        /// </summary>
        [ParameterWithVariables]
        public string TimeOut { get; set; }

        [JsonIgnore]
        public int _TimeOut { get; set; }

        public bool MoveToImage { get; set; }
        public bool MousePress { get; set; }
        public bool MouseRelease { get; set; }
        public bool Click { get; set; }
        public MouseEngine.MOUSE_BUTTONS Button { get; set; }

        [ParameterWithVariables]
        public string ClickCount { get; set; }

        [JsonIgnore]
        public int _ClickCount { get; set; }

        /// <summary>
        /// Its twin _Interval keeps the default -1 unless it is set after parsing.
        /// </summary>
        [ParameterWithVariables]
        public string Interval { get; set; }
        // Interval Mousepress

        [JsonIgnore]
        public int _Interval { get; set; } = -1;
        public int MovementDelay { get; set; }
    }
}
