/*
 * Defines the editor-side OCR event, which supplies its name, an inline icon, a collection and
 * search tags, and fills its parameter list either with defaults or from a saved activity. Default
 * loading builds the base parameters and then appends the four OCR templates, the display groups
 * and the assistant button from OcrIdeParameters. JSON loading maps the activity's parameter JSON
 * to OcrParameters, lets the base class load its own state, and then overwrites five entries by
 * their string keys. Those keys must match the templates that the defaults create.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using EventAuxiliaries;
using Parser;
using OcrEvents;

namespace OcrEventsIde;
public class OcrIde : ParentEventIde
{
    /// <summary>
    /// Passes two label strings, an icon given as a base64 SVG data URI, and two further strings to
    /// InternalEventParameters.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("Ocr", "Ocr", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDJ7ZmlsbDojMzI0QTVFO3N0cm9rZTojMzI0QTVFO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8ZyBpZD0iZWRpdGFyLWltYWdlbl8yXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTE0LjggLTE0LjUpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNTg0XzFfIiBjbGFzcz0ic3QwIiBkPSJNMjAuMiwyMmMwLjgsMCwxLjUtMC43LDEuNS0xLjRjMC0wLjgtMC43LTEuNS0xLjQtMS41Yy0wLjgsMC0xLjUsMC43LTEuNSwxLjQNCgkJYzAsMCwwLDAsMCwwLjFDMTguNywyMS4zLDE5LjQsMjEuOCwyMC4yLDIyeiIvPg0KPC9nPg0KPHJlY3QgeD0iMTQuMiIgeT0iMTMuOCIgY2xhc3M9InN0MSIgd2lkdGg9IjE5LjgiIGhlaWdodD0iMjAuNyIvPg0KPHBvbHlsaW5lIGNsYXNzPSJzdDEiIHBvaW50cz0iMjEuNywxMy44IDIxLjcsMi4yIDEuOSwyLjIgMS45LDIzIDE0LjIsMjMgIi8+DQo8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMjkuNSwzOC42Ii8+DQo8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTguOSIgeTE9IjE4LjkiIHgyPSIyOS4zIiB5Mj0iMTguOSIvPg0KPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE4LjkiIHkxPSIyNC40IiB4Mj0iMjkuMyIgeTI9IjI0LjQiLz4NCjxsaW5lIGNsYXNzPSJzdDEiIHgxPSIxOC45IiB5MT0iMjkuNSIgeDI9IjI5LjMiIHkyPSIyOS41Ii8+DQo8cGF0aCBjbGFzcz0ic3QxIiBkPSJNMTcuNSw4Ii8+DQo8cG9seWxpbmUgY2xhc3M9InN0MSIgcG9pbnRzPSIxLjksMTMuNiA4LjgsOC40IDkuMywxMC4zIDIxLjUsMi4yICIvPg0KPHBhdGggaWQ9IkFycm93XzRfIiBjbGFzcz0ic3QyIiBkPSJNMzEuMSw5LjRsLTAuOC0wLjhjLTAuMi0wLjItMC43LTAuMi0wLjgsMGMtMC4yLDAuMi0wLjIsMC4yLTAuMiwwLjNzMCwwLjMsMC4yLDAuM2wxLjgsMS44DQoJYzAuMywwLjMsMC43LDAuMywwLjgsMGwxLjgtMS44YzAuMi0wLjIsMC4yLTAuNSwwLTAuOGMtMC4yLTAuMi0wLjUtMC4yLTAuOCwwbC0wLjgsMC44VjkuMWMwLTMuOS0zLjMtNy4yLTcuMi03LjINCgljLTAuMywwLTAuNSwwLjMtMC41LDAuNWMwLDAuMiwwLjMsMC41LDAuNSwwLjVjMy40LDAsNiwyLjgsNiw2QzMxLjEsOC45LDMxLjEsOS40LDMxLjEsOS40eiIvPg0KPC9zdmc+DQo=", "BasicPackage", "Event");
    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Ocr" };
    /// <summary>
    /// Holds a fixed list of eight tag strings. Duplicates in meaning such as "image" and "images"
    /// are kept as separate entries.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "doc", "document", "pdf", "images", "text", "read", "scan", "image" };

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Parsing happens before the base call, but the values are applied only after it. Any
        // values the base class sets for these five keys are therefore replaced by the saved ones.
        OcrParameters parameters = JsonActivityParser.MapJsonToClass<OcrParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(parameters);

    }
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The caller's dualOut argument is not forwarded, so the base class always receives false.
        base.LoadActivityParametersDefault(dualOut: false);
        base.LoadActivityFlowParametersDefault(true, false);
        // Appends after the base setup, so the base parameters come first. Passing this lets the
        // VariableName template see the event it belongs to.
        EventParameters.AddRange(OcrIdeParameters.Parameters(this));
        ParameterGroups.AddRange(OcrIdeParameters.Groups());
        // Supplies the render fragment that opens the OcrAssistant component.
        AdvancedEditButton = OcrIdeParameters.AdvancedEditButton();
    }
    private void LoadValuesFromJson(OcrParameters parameters)
    {
        // IdNextActivityTrue is not among the OcrIdeParameters templates, so this entry must
        // already exist from the base or flow defaults. The other four keys come from
        // OcrIdeParameters.Parameters.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["ScreenData"].UpdateValue(parameters.ScreenData);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["SaveToClipboard"].UpdateValue(parameters.SaveToClipboard);
        // Language keeps whatever string was saved, even if it is not one of the dropdown items.
        EventParameters["Language"].UpdateValue(parameters.Language);

    }
}
