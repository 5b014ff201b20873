/*
 * Defines the editor-side pulsation key event. It fills the event's parameter list either with
 * defaults or from an activity's stored JSON, and it carries fixed display metadata: an internal
 * descriptor, collections and tags. Default loading sets up the base and flow parameters first. It
 * then appends the templates, groups and advanced-edit button built by PulsationKeyIdeParameters.
 * JSON loading runs base loading and then writes the parsed values into parameters looked up by
 * name.
 */
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using KeyboardEvents.PulsationKey;
using Parser;

namespace KeyboardEventsIde.PulsationKeyIde;

public class PulsationKeyIde : ParentEventIde
{

    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // The JSON is mapped before base loading but applied after it, so these values are the
        // last ones written to the parameters with the same names.
        var values = JsonActivityParser.MapJsonToClass<PulsationKeyParameters>(activity.ActivityParameters);

        base.LoadActivityParametersFromJson(activity, variables, activities);
        LoadValuesFromJson(values);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The dualOut argument is not used here. Base defaults always get false, and flow defaults
        // always get the fixed arguments true and false, so every instance gets the same flow
        // setup whatever the caller passes.
        base.LoadActivityParametersDefault(false);
        LoadActivityFlowParametersDefault(true, false);

        // These are appended after the base and flow parameters. The group leaves and
        // LoadValuesFromJson refer to them by the names "Keys" and "PulsationType".
        EventParameters.AddRange(PulsationKeyIdeParameters.Parameters());
        ParameterGroups.AddRange(PulsationKeyIdeParameters.Groups());
        AdvancedEditButton = PulsationKeyIdeParameters.AdvancedEditButton();
    }

    /// <summary>
    /// The new modifier hides the base member of the same name, so code reading _InternalParameters
    /// through a ParentEventIde reference sees the base value, not this descriptor.
    /// </summary>
    public new InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters
        ("PulsationKey",
            "Pulsation Key",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzI5NDI1NztzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6I0ZGRkZGRjtzdHJva2U6IzI5NDI1NztzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MntmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNTt9DQoJLnN0M3tmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuMjU7fQ0KPC9zdHlsZT4NCjxwYXRoIGNsYXNzPSJzdDAiIGQ9Ik0xLjQsMGMwLDUuMywzLjUsNS4xLDUsNS4xYzIuNCwwLDQuOC0xLjcsNi45LTEuOGMyLjYtMC4xLDQuOSwyLjUsNC45LDQuOVYxMSIvPg0KPHJlY3QgeD0iMS40IiB5PSIxMSIgY2xhc3M9InN0MCIgd2lkdGg9IjMzLjMiIGhlaWdodD0iMTguNSIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEuMyIgeTE9IjE1LjciIHgyPSIzNC45IiB5Mj0iMTUuNyIvPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjEuNSIgeTE9IjI5LjUiIHgyPSIzNS4xIiB5Mj0iMjkuNSIvPg0KPGcgaWQ9IkdydXBvXzI4NiIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTc5OS4yOTEgLTE1NjAuNDU4KSI+DQoJPGcgaWQ9IkdydXBvXzI4NV8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoODIxLjU2NiAxNTgxLjQ1NCkiPg0KCQk8ZyBpZD0iR3J1cG9fMjE5XzFfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMC4wMDEpIj4NCgkJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MTJfMV8iIGNsYXNzPSJzdDEiIGQ9Ik0xMi4yLDYuNUw5LjQsMy40Yy0wLjYtMC42LTEuNC0wLjYtMiwwQzcuMiwzLjYsNy4xLDMuOCw3LjEsNA0KCQkJCUM2LjUsMy42LDUuNywzLjYsNS4yLDQuMkM1LDQuMyw0LjksNC41LDQuOCw0LjhDNC4zLDQuMywzLjUsNC40LDMsNC45QzIuOCw1LjEsMi43LDUuMywyLjYsNS41TDEuMyw0LjJjLTAuNi0wLjYtMS40LTAuNi0yLDANCgkJCQljLTAuNywwLjUtMC43LDEuNC0wLjEsMmwwLDBsNS4xLDUuMWwtMywwLjVjLTAuOCwwLjEtMS40LDAuOC0xLjQsMS42YzAsMC42LDAuNSwxLjEsMS4xLDEuMWg3YzEuMSwwLDIuMS0wLjQsMi45LTEuMmwxLjItMS4yDQoJCQkJQzEzLjYsMTAuNiwxMy43LDguMSwxMi4yLDYuNUwxMi4yLDYuNXoiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjxnPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzIwNDNfMl8iIGNsYXNzPSJzdDIiIGQ9Ik0zLjksMjMuM2MwLDAuMywwLjIsMC42LDAuNiwwLjZoOS4ydjAuNmMwLDAuMywwLjIsMC42LDAuNiwwLjZjMC4xLDAsMC4zLDAsMC40LTAuMQ0KCQlsMS45LTEuN2MwLjItMC4yLDAuMy0wLjYsMC4xLTAuOGMwLDAsMCwwLTAuMS0wLjFsLTEuOS0xLjdjLTAuMS0wLjEtMC4yLTAuMS0wLjQtMC4xYy0wLjEsMC0wLjIsMC0wLjIsMGMtMC4yLDAuMS0wLjMsMC4zLTAuMywwLjUNCgkJdjAuNkg0LjRjLTAuMywwLTAuNiwwLjItMC42LDAuNlYyMy4zeiIvPg0KCTxjaXJjbGUgY2xhc3M9InN0MyIgY3g9IjE5LjciIGN5PSIyMi44IiByPSIxLjYiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event"
        );

    /// <summary>
    /// Each instance gets its own list, so changing one instance's collections or tags does not
    /// affect others.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string> { "Peripherals", "Keyboard" };

    public IEnumerable<string> _Tags { get; set; } = new List<string> { "key", "keys", "press" };

    /// <summary>
    /// Lookups use string keys, so each name here must match a parameter already added by the
    /// templates or by base and flow loading. "IdNextActivityTrue" is the only one of the three not
    /// defined in PulsationKeyIdeParameters.
    /// </summary>
    private void LoadValuesFromJson(PulsationKeyParameters parameters)
    {
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);

        EventParameters["Keys"].UpdateValue(parameters.Keys);
        EventParameters["PulsationType"].UpdateValue(parameters.PulsationType);
    }
}
