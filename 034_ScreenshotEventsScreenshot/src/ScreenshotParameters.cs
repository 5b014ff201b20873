/*
 * Holds the screenshot step's parameters: Path and imageName as read, plus JSON-ignored underscore
 * copies that RunScreenshot uses once variables are resolved.
 */
using DataModels.Parameters;
using Newtonsoft.Json;
using System;

namespace ScreenshotEvents.Screenshot {
	public class ScreenshotParameters {
		public Guid? IdNextActivityTrue { get; set; }
		[ParameterWithVariables]
		public string Path { get; set; }
		[JsonIgnore]
		public string _Path { get; set; }

		[ParameterWithVariables]
		public string imageName { get; set; }
		[JsonIgnore]
		public string _imageName { get; set; }
	}
}
