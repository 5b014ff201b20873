/*
 * Sets up the editor-side Screenshot activity by filling its parameter collection in one of two
 * ways. LoadActivityParametersDefault builds fresh default templates and groups from
 * ScreenshotIdeParameters. LoadActivityParametersFromJson runs the shared base loading,
 * deserialises the stored parameters into ScreenshotParameters and copies three of their values
 * into EventParameters by string key. Those keys must already be present in EventParameters when
 * the copy runs. The class also exposes descriptive metadata: an internal descriptor, a collection
 * list and a tag list.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ScreenshotEvents.Screenshot;

namespace ScreenshotEventsIde;

public class ScreenshotIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
        List<IEventIde> activities)
    {
        // Shared loading runs first, before the activity-specific values are read and applied.
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // The stored JSON in ActivityParameters becomes a typed ScreenshotParameters object, whose
        // properties are copied in the step below.
        var de = Parser.JsonActivityParser.MapJsonToClass<ScreenshotParameters>(activity.ActivityParameters);

        LoadValuesFromJson(de);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Always passes false to the base, whatever dualOut value the caller supplies, and then
        // adds the flow defaults.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault();
        
        // Agregar los parámetros específicos.
        EventParameters.AddRange(ScreenshotIdeParameters.Parameters(this));
        // The groups are added next to the templates, and their leaves point to the templates by
        // the same names, "Path" and "imageName".
        ParameterGroups.AddRange(ScreenshotIdeParameters.Groups());
    }

    /// <summary>
    /// Each deserialised property is written into the parameter whose key is spelled exactly as
    /// shown, including the lower-case "imageName", so the keys must stay in step with the template
    /// names.
    /// </summary>
    private void LoadValuesFromJson(ScreenshotParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["Path"].UpdateValue(parameters.Path);
        EventParameters["imageName"].UpdateValue(parameters.imageName);
    }

    /// <summary>
    /// Descriptor built from two "Screenshot" strings, an inline base64 image data URI and the
    /// strings "BasicPackage" and "Event".
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new("Screenshot",
        "Screenshot",
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnPg0KCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0yNi42LDE0LjZjLTAuNCwwLTAuNi0wLjQtMC42LTAuNlYxLjVjMC0wLjQsMC4yLTAuNiwwLjYtMC42YzAuNCwwLDAuNiwwLjIsMC42LDAuNnYxMi41DQoJCUMyNy4yLDE0LjEsMjYuOCwxNC42LDI2LjYsMTQuNnoiLz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMjYuNiw1Mi4yYy0wLjQsMC0wLjYtMC40LTAuNi0wLjZWMzkuMWMwLTAuNCwwLjItMC42LDAuNi0wLjZjMC40LDAsMC42LDAuNCwwLjYsMC42djEyLjUNCgkJQzI3LjIsNTEuNywyNi44LDUyLjIsMjYuNiw1Mi4yeiIvPg0KCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik01MS41LDI3SDM5LjFjLTAuNCwwLTAuNi0wLjItMC42LTAuNmMwLTAuNCwwLjItMC42LDAuNi0wLjZoMTIuNWMwLjQsMCwwLjYsMC40LDAuNiwwLjYNCgkJQzUyLjIsMjYuOCw1MiwyNyw1MS41LDI3eiIvPg0KCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xMy45LDI3SDEuNWMtMC40LDAtMC42LTAuMi0wLjYtMC42YzAtMC40LDAuMi0wLjYsMC42LTAuNmgxMi41YzAuNCwwLDAuNiwwLjQsMC42LDAuNg0KCQlDMTQuNiwyNi44LDE0LjMsMjcsMTMuOSwyN3oiLz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMzUuMywxOC4xYy0wLjIsMC0wLjQsMC0wLjQtMC4yYy0wLjItMC4yLTAuMi0wLjYsMC0xbDguNy04LjdjMC4yLTAuMiwwLjYtMC4yLDEsMGMwLjQsMC4yLDAuMiwwLjYsMCwxDQoJCUwzNiwxNy45QzM1LjcsMTguMSwzNS41LDE4LjEsMzUuMywxOC4xeiIvPg0KCTxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik04LjcsNDQuOWMtMC4yLDAtMC40LDAtMC40LTAuMmMtMC4yLTAuMi0wLjItMC42LDAtMWw4LjctOC45YzAuMi0wLjIsMC42LTAuMiwxLDBjMC4yLDAuMiwwLjIsMC42LDAsMQ0KCQlsLTguNyw4LjlDOS4yLDQ0LjcsOC45LDQ0LjksOC43LDQ0Ljl6Ii8+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTQ0LjMsNDQuOWMtMC4yLDAtMC40LDAtMC40LTAuMkwzNS4xLDM2Yy0wLjItMC4yLTAuMi0wLjYsMC0xYzAuMi0wLjQsMC42LTAuMiwxLDBsOC43LDguNw0KCQljMC4yLDAuMiwwLjIsMC42LDAsMUM0NC41LDQ0LjcsNDQuNSw0NC45LDQ0LjMsNDQuOXoiLz4NCgk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNMTcuNywxOC4xYy0wLjIsMC0wLjQsMC0wLjQtMC4yTDguMyw5LjJjLTAuMi0wLjItMC4yLTAuNiwwLTFjMC4yLTAuMiwwLjYtMC4yLDEsMGw4LjcsOC43DQoJCWMwLjIsMC4yLDAuMiwwLjYsMCwxQzE3LjksMTguMSwxNy45LDE4LjEsMTcuNywxOC4xeiIvPg0KPC9nPg0KPC9zdmc+DQo=",
        "BasicPackage", "Event");

    /// <summary>
    /// Collection list holding the single entry "Screenshot".
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>()
    {
        "Screenshot"
    };

    /// <summary>
    /// Tag list holding the single lower-case entry "screenshot".
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>()
    {
        "screenshot"
    };
}
