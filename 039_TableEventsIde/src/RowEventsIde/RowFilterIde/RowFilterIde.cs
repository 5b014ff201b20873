/*
 * Builds the editor-side model of the row filter event. A new instance fills its parameter list
 * and groups with defaults. A reopened activity has its stored JSON parsed into
 * RowFilterParameters, and each value is copied onto the entry of the same name. Both paths end by
 * setting AdvancedEditButton from RowFilterIdeParameters, so the button is present however the
 * instance was built. The hiding properties at the end hold the event's fixed identity: internal
 * key, display name, icon, package and kind, plus the collections and tags it is listed under.
 */
namespace TableEventsIde.RowEventsIde.RowFilterIde;

public class RowFilterIde : EventAuxiliaries.ParentEventIde
{
    public override void LoadActivityParametersFromJson(DataModels.BaseActivity activity, List<DataModels.Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
    {
        // The JSON is mapped first, so if mapping throws, neither the base load nor the value copy
        // below runs.
        var parameters = Parser.JsonActivityParser.MapJsonToClass<RowEvents.RowFilter.RowFilterParameters>(activity.ActivityParameters);
            
        base.LoadActivityParametersFromJson(activity, variables, activities);
            
        // This runs after the base load because it looks entries up by name in EventParameters,
        // and each key it uses must already be present by then.
        LoadValuesFromJson(parameters);
            
        AdvancedEditButton = RowFilterIdeParameters.AdvancedEdit();
    }

    public override void  LoadActivityParametersDefault(bool dualOut = true )
    {
        // The base default is loaded with false whatever dualOut holds, and the flow defaults with
        // (true, false). Only after both calls are this event's own templates and groups appended,
        // so they follow whatever the base calls put in place.
        base.LoadActivityParametersDefault(false);   
        base.LoadActivityFlowParametersDefault(true, false);
        base.EventParameters.AddRange(RowFilterIdeParameters.Parameters(this));
        base.ParameterGroups.AddRange(RowFilterIdeParameters.Groups());
        AdvancedEditButton = RowFilterIdeParameters.AdvancedEdit();
    }
    
    private void LoadValuesFromJson(RowEvents.RowFilter.RowFilterParameters parameters)
    {
        // Each string key must equal the name a parameter was registered under in EventParameters;
        // renaming one side alone breaks this lookup.
        base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        
        base.EventParameters["TableName"].UpdateValue(parameters.TableName);
        base.EventParameters["Condition"].UpdateValue(parameters.Condition);
        base.EventParameters["Column"].UpdateValue(parameters.Column);
    }
    
    /// <summary>
    /// Declared with new, these properties hide the base members rather than override them, so code
    /// reading them through a ParentEventIde reference gets the base value instead. The icon
    /// argument is an inline base64 SVG data URI.
    /// </summary>
    public new DataModels.InternalEventParameters _InternalParameters { get; set; } = new DataModels.InternalEventParameters(
        "DataTableRowFilter", 
        "Filter row", 
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMzMTQ3NUE7fQ0KPC9zdHlsZT4NCjxnIGlkPSJHcnVwb18yNzkiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0xLjY1OSA5NjIuMjE2KSI+DQoJPGcgaWQ9ImNvcnJlY3RvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSg3NTkgODQ0LjYwMykiPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM2IiBjbGFzcz0ic3QwIiBkPSJNLTc0OC4yLTE3NTguN3YtNy4yYzAtMiwxLjYtMy42LDMuNS0zLjZoMzYuOGMxLjksMCwzLjUsMS43LDMuNSwzLjZ2Ny4yDQoJCQljMCwyLTEuNiwzLjYtMy41LDMuNmgtMzYuOEMtNzQ2LjYtMTc1NS4xLTc0OC4yLTE3NTYuNy03NDguMi0xNzU4Ljd6IE0tNzA2LjctMTc2NS45YzAtMC42LTAuNi0xLjItMS4yLTEuMmgtMzYuOA0KCQkJYy0wLjYsMC0xLjIsMC42LTEuMiwxLjJ2Ny4yYzAsMC42LDAuNiwxLjIsMS4yLDEuMmgzNi44YzAuNiwwLDEuMi0wLjYsMS4yLTEuMlYtMTc2NS45eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM3IiBjbGFzcz0ic3QwIiBkPSJNLTc0OC4yLTE3ODIuMXYtMTkuMWMwLTIsMS42LTMuNiwzLjUtMy42aDM2LjhjMS45LDAsMy41LDEuNywzLjUsMy42djE5LjENCgkJCWMwLDItMS42LDMuNi0zLjUsMy42aC0zNi44Qy03NDYuNi0xNzc4LjQtNzQ4LjItMTc4MC4xLTc0OC4yLTE3ODIuMXogTS03MDYuNy0xODAxLjJjMC0wLjYtMC42LTEuMi0xLjItMS4yaC0zNi44DQoJCQljLTAuNiwwLTEuMiwwLjYtMS4yLDEuMnYxOS4xYzAsMC42LDAuNiwxLjIsMS4yLDEuMmgzNi44YzAuNiwwLDEuMi0wLjYsMS4yLTEuMlYtMTgwMS4yeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM4IiBjbGFzcz0ic3QwIiBkPSJNLTcyOC4zLTE3NTYuM3YtMTEuOWMwLTAuNiwwLjYtMS4yLDEuMi0xLjJjMC42LDAsMS4yLDAuNiwxLjIsMS4ydjExLjkNCgkJCWMwLDAuNi0wLjYsMS4yLTEuMiwxLjJDLTcyNy43LTE3NTUuMi03MjguMy0xNzU1LjctNzI4LjMtMTc1Ni4zTC03MjguMy0xNzU2LjNMLTcyOC4zLTE3NTYuM3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTkzOSIgY2xhc3M9InN0MCIgZD0iTS03MjguMy0xNzc5Ljd2LTI0YzAtMC42LDAuNi0xLjIsMS4yLTEuMmMwLjYsMCwxLjIsMC42LDEuMiwxLjJ2MjRjMCwwLjYtMC42LDEuMi0xLjIsMS4yDQoJCQlDLTcyNy43LTE3NzguNC03MjguMy0xNzc5LTcyOC4zLTE3NzkuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk0MCIgY2xhc3M9InN0MCIgZD0iTS03NDcuOC0xNzkxLjdjMC0wLjYsMC42LTEuMiwxLjItMS4yaDQxLjFjMC42LDAsMS4yLDAuNiwxLjIsMS4yYzAsMC42LTAuNiwxLjItMS4yLDEuMg0KCQkJaC00MS4xQy03NDcuMi0xNzkwLjUtNzQ3LjgtMTc5MS03NDcuOC0xNzkxLjd6Ii8+DQoJCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0tNzQ1LjktMTc3Ni43aC0xMWwzLjUsNS44bDEuMSwxLjZsMC4yLDUuMWwxLjgtMi4ydi0yLjlMLTc0NS45LTE3NzYuN0wtNzQ1LjktMTc3Ni43eiIvPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K", 
        "BasicPackage", 
        "Event");
    
    /// <summary>
    /// Besides Tables, this event is listed under Rows; its tags are lower-case words, including
    /// the joined form rowfilter.
    /// </summary>
    public new IEnumerable<string> _Collections { get; set; } = new List<string>(){ 
        "Tables", "Rows"};
    
    public new IEnumerable<string> _Tags { get; set; } = new List<string>(){ 
        "table", "datatable", "row", "filter", "rowfilter"};
}
