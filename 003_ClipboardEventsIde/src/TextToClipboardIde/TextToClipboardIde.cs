/*
 * Holds the metadata and configurable parameters of an event that places text on the clipboard.
 * Defaults come from the base setup followed by TextToClipboardIdeParameters. A saved activity is
 * restored by loading the base first and then copying the deserialized next-activity id and
 * TextClipboard value into the entries with those keys.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using DataModels;
using Microsoft.AspNetCore.Components;
using Parser;
using EventAuxiliaries;
using ClipboardEvents.TextToClipboard;

namespace ClipboardEventsIde.TextToClipboardIde
{
	public class TextToClipboardIde : ParentEventIde
	{
		/// <summary>
		/// The third argument is a different SVG image from the other clipboard events, inlined as
		/// a base64 data URI.
		/// </summary>
		public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("TextToClipboard", "Text to clipboard", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxwYXRoIGlkPSJUcmF6YWRvXzE0MzUiIGNsYXNzPSJzdDAiIGQ9Ik0yNS4xLDUuMmMwLTEuMS0wLjktMi4xLTIuMS0yLjFoLTEuNmMtMC41LTEuOS0yLjUtMy00LjMtMi42Yy0xLjMsMC4zLTIuMywxLjMtMi42LDIuNkgxMw0KCWMtMS4yLDAtMi4xLDAuOS0yLjEsMi4xdjMuMmgxNC4yQzI1LjEsOC40LDI1LjEsNS4yLDI1LjEsNS4yeiBNMjMuMyw2LjdIMTIuN1Y1LjJjMC0wLjIsMC4xLTAuMywwLjMtMC4zaDMuMlY0YzAtMSwwLjgtMS44LDEuOC0xLjgNCglTMTkuOCwzLDE5LjgsNHYwLjlIMjNjMC4yLDAsMC4zLDAuMSwwLjMsMC4zbDAsMEwyMy4zLDYuN3oiLz4NCjxwYXRoIGlkPSJUcmF6YWRvXzE0MzRfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0yNy45LDQuOWgtMy41VjdoMy4ydjI2LjRIOC40VjYuOWgzLjNWNC45SDguNEM3LjUsNC43LDYuNyw1LjUsNi42LDYuNQ0KCWMwLDAuMSwwLDAuMSwwLDAuMnYyNy4xYzAsMSwwLjcsMS44LDEuNSwxLjhsMCwwaDE5LjljMC44LDAsMS41LTAuOCwxLjUtMS44bDAsMFY2LjdDMjkuNCw1LjcsMjguOCw0LjksMjcuOSw0LjlMMjcuOSw0Ljl6Ii8+DQo8Zz4NCgk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMTYuNywyNy40VjE2LjZoLTMuOHYtMi4yaDEwLjJ2Mi4yaC0zLjh2MTAuN0MxOS4zLDI3LjMsMTYuNywyNy4zLDE2LjcsMjcuNHoiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
		public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Clipboard" };
		/// <summary>
		/// Besides the shared copy and paste words, the tag list includes the event's own name in
		/// lowercase.
		/// </summary>
		public IEnumerable<string> _Tags { get; set; } = new List<string>() { "copy", "paste", "text", "texttoclipboard" };

		/// <summary>
		/// Restores a saved activity. The base load runs first, then ActivityParameters is mapped
		/// to TextToClipboardParameters and its values fill existing EventParameters entries.
		/// </summary>
		public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
		{
			base.LoadActivityParametersFromJson(activity, variables, activities);

			TextToClipboardParameters parameters = JsonActivityParser.MapJsonToClass<TextToClipboardParameters>(activity.ActivityParameters);
			LoadValuesFromJson(parameters);
		}

		public override void LoadActivityParametersDefault(bool dualOut = true)
		{
			// Base setup always receives false, whatever dualOut holds, and flow defaults use
			// (true, false) before the TextClipboard template and its group are appended.
			base.LoadActivityParametersDefault(false);
			base.LoadActivityFlowParametersDefault(true, false);

			EventParameters.AddRange(TextToClipboardIdeParameters.Parameters(this));
			ParameterGroups.AddRange(TextToClipboardIdeParameters.Groups());
		}

		/// <summary>
		/// The TextClipboard key must match TextToClipboardIdeParameters, because the entry is
		/// fetched by that string.
		/// </summary>
		private void LoadValuesFromJson(TextToClipboardParameters parameters)
		{
			EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
			// The text is assigned directly to ParameterData, while the next-activity id goes
			// through UpdateValue.
			EventParameters["TextClipboard"].ParameterData = parameters.TextClipboard;
		}

	}
}
