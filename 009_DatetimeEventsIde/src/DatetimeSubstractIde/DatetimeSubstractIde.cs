/*
 * Defines the editor-side form for an event that subtracts years, months, days, hours, minutes and
 * seconds from a date variable. LoadActivityParametersDefault builds the parameter set from
 * DatetimeSubstractIdeParameters. LoadActivityParametersFromJson refills those same parameters
 * from a saved activity's JSON through LoadValuesFromJson. The string keys link these two paths,
 * so renaming a template means renaming its key in both places.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels.Parameters;
using EventAuxiliaries;
using DataModels;
using DatetimeEvents.DatetimeSubstract;
using Parser;

namespace DatetimeEventsIde.DatetimeSubstractIde;

public class DatetimeSubstractIde : ParentEventIde
{
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // ActivityParameters holds the stored activity's JSON; MapJsonToClass turns it into the
        // typed object whose fields are copied below, after the inherited loading has run.
        DatetimeSubstractParameters parameters = JsonActivityParser.MapJsonToClass<DatetimeSubstractParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // The base setup always gets dualOut: false, whatever value the caller passes. The flow
        // defaults are then set with (true, false), and only after that are this event's own
        // templates appended.
        base.LoadActivityParametersDefault(dualOut: false);
        LoadActivityFlowParametersDefault(true, false);

        // Appends the seven templates; the groups added next refer to them by the same names.
        EventParameters.AddRange(DatetimeSubstractIdeParameters.Parameters(this));

        ParameterGroups.AddRange(DatetimeSubstractIdeParameters.Groups());
    }

    private void LoadValuesFromJson(DatetimeSubstractParameters parameters)
    {
        // Each lookup needs its key to exist in EventParameters. IdNextActivityTrue is the only
        // key here that DatetimeSubstractIdeParameters.Parameters does not create, so it relies on
        // the inherited setup.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        // The six amounts are passed through as stored, with no conversion or range check here.
        EventParameters["Years"].UpdateValue(parameters.Years);
        EventParameters["Months"].UpdateValue(parameters.Months);
        EventParameters["Days"].UpdateValue(parameters.Days);
        EventParameters["Hours"].UpdateValue(parameters.Hours);
        EventParameters["Minutes"].UpdateValue(parameters.Minutes);
        EventParameters["Seconds"].UpdateValue(parameters.Seconds);

    }
    /// <summary>
    /// InternalParameters es una colección con todas las propiedades necesarias para almacenar y comunicar el evento a la interfaz
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
        "DatetimeSubstract", // Nombre corto del evento
        "Subtraction from a date variable", // Descripción corta del evento
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM1IDM1IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNSAzNTsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiNGRkZGRkY7fQ0KPC9zdHlsZT4NCjxyZWN0IHg9IjExIiB5PSIxNC4xIiBjbGFzcz0ic3QwIiB3aWR0aD0iMTQuMyIgaGVpZ2h0PSIxMy44Ii8+DQo8cGF0aCBpZD0iVHJhemFkb18xNDczIiBjbGFzcz0ic3QwIiBkPSJNMjguOSwwaDIuNGMwLjYsMCwxLjIsMC4zLDEuNywwLjljMC41LDAuNSwwLjcsMS4zLDAuNywyLjF2MjkuMmMwLDEuNi0xLjEsMi45LTIuNCwyLjlINS4yDQoJYy0wLjYsMC0xLjItMC4zLTEuNy0wLjljLTAuNS0wLjUtMC43LTEuMy0wLjctMi4xVjIuOWMwLTAuOCwwLjItMS41LDAuNy0yLjFDMy45LDAuMyw0LjUsMCw1LjIsMGgyLjRIMjguOXogTTMyLjEsMzAuOVYxMS42DQoJYzAtMS42LTEuMi0zLTIuNy0zSDcuMWMtMS41LDAtMi43LDEuNC0yLjcsM3YxOS4yYzAsMS42LDEuMiwzLDIuNywzaDIyLjNDMzAuOSwzMy45LDMyLjEsMzIuNSwzMi4xLDMwLjl6IE0xOS4xLDM0LjdoLTEuNlY1aDEuNg0KCVYzNC43eiBNMjYuMiwzNC43aC0xLjZWNWgxLjZWMzQuN3ogTTExLjksMzQuN2gtMS42VjVoMS42VjM0Ljd6IE0zMi45LDIwLjRWMjJIMy4zdi0xLjZIMzIuOXogTTMzLjUsMjcuM3YxLjZIMy4zdi0xLjZIMzMuNXoNCgkgTTMzLjUsMTMuNXYxLjZIMy4zdi0xLjZIMzMuNXoiLz4NCjxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0xNy4xLDIyLjJoLTIuNmMtMC41LDAtMS0wLjUtMS0xYzAtMC41LDAuNS0xLDEtMWwwLDBoMi42aDIuMWgyLjZjMC41LDAsMSwwLjUsMSwxbDAsMGMwLDAuNS0wLjUsMS0xLDFsMCwwDQoJaC0yLjZIMTcuMXoiLz4NCjwvc3ZnPg0K", // SVG icon codificado en base64
        "BasicPackage", // Paquete al que pertenece el evento
        "Event" // "ActivityType" | "Event" | "Model"
    );

    /// <summary>
    /// Collections and tags are new string lists for each instance, built with collection
    /// expressions; the last tag is the short description written as one lowercase word.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>(["Datetime"]);
    public IEnumerable<string> _Tags { get; set; } = new List<string>(["time", "subtraction", "subtractionfromadatevariable"]);
}
