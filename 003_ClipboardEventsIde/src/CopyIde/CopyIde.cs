/*
 * Holds the metadata and configurable parameters of a copy event, which adds a Delay value to the
 * output variable name. Defaults come from the base setup followed by the templates and groups in
 * CopyIdeParameters. Saved activities are restored by letting the base load first and then copying
 * the deserialized next-activity id, output variable name and delay into the entries keyed by
 * those names.
 */
using System.ComponentModel.DataAnnotations;
using CompoundDataModels.Interfaces;
using DataModels;
using Parser;
using EventAuxiliaries;
using ClipboardEvents.Copy;

namespace ClipboardEventsIde.CopyIde
{
	public class CopyIde : ParentEventIde
	{
		/// <summary>
		/// The third argument is an SVG image inlined as a base64 data URI; it is the same string
		/// used by the clipboard-to-variable event.
		/// </summary>
		public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("Copy", "Copy", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xNDI4XzlfIiBjbGFzcz0ic3QwIiBkPSJNMTQuNiwxNS40aDE0LjN2MS45SDE0LjZWMTUuNHoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTQyOF84XyIgY2xhc3M9InN0MCIgZD0iTTE0LjYsMTkuNGgxNC4zdjEuOUgxNC42VjE5LjR6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE0MjhfN18iIGNsYXNzPSJzdDAiIGQ9Ik0xNC42LDIzLjRoMTQuM3YxLjlIMTQuNlYyMy40eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xNDI4XzZfIiBjbGFzcz0ic3QwIiBkPSJNMTQuNSwyNy40aDE0LjN2MS45SDE0LjVWMjcuNHoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTQyOF81XyIgY2xhc3M9InN0MCIgZD0iTTE0LjYsMTEuNGgxNC4zdjEuOUgxNC42VjExLjR6Ii8+DQoJPC9nPg0KPC9nPg0KPHBvbHlsaW5lIGNsYXNzPSJzdDEiIHBvaW50cz0iMjYuMiw2LjEgMjYuMiwxLjkgNS40LDEuOSA1LjQsMzAuMyAxMS4zLDMwLjMgIi8+DQo8cmVjdCB4PSIxMS4zIiB5PSI2LjEiIGNsYXNzPSJzdDEiIHdpZHRoPSIyMC44IiBoZWlnaHQ9IjI4LjQiLz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
		public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Clipboard" };
		public IEnumerable<string> _Tags { get; set; } = new List<string>() { "copy", "paste", "text" };

		/// <summary>
		/// Restores a saved activity. The base load runs first, then ActivityParameters is mapped
		/// to CopyParameters and three values are copied into existing EventParameters entries.
		/// </summary>
		public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
		{
			base.LoadActivityParametersFromJson(activity, variables, activities);

			CopyParameters parameters = JsonActivityParser.MapJsonToClass<CopyParameters>(activity.ActivityParameters);
			LoadValuesFromJson(parameters);
		}

		public override void LoadActivityParametersDefault(bool dualOut = true)
		{
			// Base setup always receives false, whatever dualOut holds, and flow defaults use
			// (true, false); the Delay and output variable templates are appended after those base
			// entries.
			base.LoadActivityParametersDefault(false);
			base.LoadActivityFlowParametersDefault(true, false);

			EventParameters.AddRange(CopyIdeParameters.Parameters(this));
			ParameterGroups.AddRange(CopyIdeParameters.Groups());
		}

		/// <summary>
		/// Each key must already exist in EventParameters and must match CopyIdeParameters, or the
		/// lookup breaks.
		/// </summary>
		private void LoadValuesFromJson(CopyParameters parameters)
		{
			EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
			EventParameters["OutputVariableName"].ParameterData = parameters.OutputVariableName;
			// Delay is written straight to ParameterData, so the value stored in the saved
			// activity replaces the template's initial 100.
			EventParameters["Delay"].ParameterData = parameters.Delay;
		}

	}
}
