/*
 * Editor-side model of the concatenate-tables event, derived from ParentEventIde. A new instance
 * gets default flow parameters, then the five templates and two groups from
 * ConcatenateTablesIdeParameters. A reopened instance maps its stored JSON into
 * ConcatenateTablesParameters and lets the base load run. It then writes the two source table
 * names, the two flags and the result table name onto the matching entries. Unlike the row filter
 * event, it sets no AdvancedEditButton. The hiding properties at the end give the event's fixed
 * key, label, icon, package, kind, collections and tags.
 */
namespace TableEventsIde.TableEventsIde.ConcatenateTablesIde;

public class ConcatenateTablesIde : EventAuxiliaries.ParentEventIde
{
    public override void LoadActivityParametersFromJson(DataModels.BaseActivity activity, List<DataModels.Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
    {
        // Parsing comes first; if it throws, neither the base load nor LoadValuesFromJson runs.
        var parameters = Parser.JsonActivityParser.MapJsonToClass<TableEvents.ConcatenateTables.ConcatenateTablesParameters>(activity.ActivityParameters);
            
        // The base load must come before LoadValuesFromJson, because that method indexes
        // EventParameters by name and needs those entries present.
        base.LoadActivityParametersFromJson(activity, variables, activities);
            
        LoadValuesFromJson(parameters);
    }

    public override void  LoadActivityParametersDefault(bool dualOut = true)
    {
        // The base default is called with false regardless of dualOut, and the flow defaults come
        // next. Only then are the event's templates and groups appended, so they sit after the
        // base entries.
        base.LoadActivityParametersDefault(false);   
        base.LoadActivityFlowParametersDefault(true, false);
        base.EventParameters.AddRange(ConcatenateTablesIdeParameters.Parameters(this));
        base.ParameterGroups.AddRange(ConcatenateTablesIdeParameters.Groups());   
    }
    
    private void LoadValuesFromJson(TableEvents.ConcatenateTables.ConcatenateTablesParameters parameters)
    {
        // The keys must match the template names in ConcatenateTablesIdeParameters.Parameters, for
        // example Table1 or NewTableName. Renaming a template without updating its key here breaks
        // the load.
        base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        
        base.EventParameters["Table1"].UpdateValue(parameters.Table1);
        base.EventParameters["Table2"].UpdateValue(parameters.Table2);

        // The checkbox flags take whatever the parsed parameters hold, replacing the false start
        // value their templates carry on a new event.
        base.EventParameters["PreserveChanges"].UpdateValue(parameters.PreserveChanges);
        base.EventParameters["KeepOriginal"].UpdateValue(parameters.KeepOriginal);
        
        base.EventParameters["NewTableName"].UpdateValue(parameters.NewTableName);
    }
    
    /// <summary>
    /// This hides the base member through new, so reads through a ParentEventIde reference see the
    /// base value. The icon argument is an inline base64 SVG data URI.
    /// </summary>
    public new DataModels.InternalEventParameters _InternalParameters { get; set; } = new DataModels.InternalEventParameters(
        "DataTableConcatenateTables",  
        "Concatenate tables", 
        "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOiMzMTQ3NUE7c3Ryb2tlOiMzMTQ3NUE7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnIGlkPSJhZGQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDE3LjE1MiAtMC4wMzMpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNjYxIiBjbGFzcz0ic3QwIiBkPSJNMTUuNywxMS4yYzAsMC43LTAuNiwxLjMtMS4zLDEuM2wwLDBoLTMuOHY0LjNjMCwwLjctMC43LDEuMy0xLjUsMS4zDQoJCWMtMC43LDAtMS4zLTAuNi0xLjMtMS4zdi00LjFINC4xYy0wLjcsMC0xLjUtMC42LTEuNS0xLjNjMC0wLjcsMC42LTEuNSwxLjMtMS41YzAsMCwwLDAsMC4xLDBoMy43VjYuMmMwLTAuNywwLjctMS4zLDEuNS0xLjMNCgkJczEuMywwLjYsMS4zLDEuM3YzLjdoMy43QzE1LjEsOS44LDE1LjcsMTAuNCwxNS43LDExLjJMMTUuNywxMS4yeiIvPg0KPC9nPg0KPGc+DQoJPGc+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODVfMl8iIGNsYXNzPSJzdDEiIGQ9Ik0yMy42LDQ1SDEuMmMtMC40LDAtMC45LTAuMy0wLjktMC45VjIxLjhjLTAuMS0wLjMsMC4zLTAuOSwwLjktMC45aDIyLjINCgkJCWMwLjQsMCwwLjksMC4zLDAuOSwwLjl2MjIuNUMyNC4zLDQ0LjUsMjQuMSw0NSwyMy42LDQ1eiBNMi4xLDQzLjJoMjAuN3YtMjFIMi4xVjQzLjJ6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODZfMl8iIGNsYXNzPSJzdDEiIGQ9Ik0xMi40LDQ0LjVjLTAuNCwwLTAuOS0wLjMtMC45LTFWMjIuMmMwLTAuNywwLjQtMSwwLjktMXMwLjksMC4zLDAuOSwxdjIxLjQNCgkJCUMxMy4zLDQ0LjIsMTIuOCw0NC41LDEyLjQsNDQuNXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk4OCIgY2xhc3M9InN0MSIgZD0iTTIzLjEsMzBIMS40Yy0wLjQsMC0wLjktMC40LTAuOS0wLjljMC0wLjMsMC40LTAuOSwwLjktMC45aDIyYzAuNCwwLDAuOSwwLjQsMC45LDAuOQ0KCQkJUzIzLjYsMzAsMjMuMSwzMHoiLz4NCgkJPGc+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTg5IiBjbGFzcz0ic3QxIiBkPSJNMjMuMSwzNy44SDEuNGMtMC40LDAtMC45LTAuNC0wLjktMC45YzAtMC4zLDAuMy0xLDAuOS0xaDIyYzAuNCwwLDAuOSwwLjQsMC45LDAuOQ0KCQkJCUMyNCwzNy4yLDIzLjYsMzcuOCwyMy4xLDM3Ljh6Ii8+DQoJCTwvZz4NCgk8L2c+DQoJPGc+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODVfMV8iIGNsYXNzPSJzdDEiIGQ9Ik01Mi4yLDQ1LjFIMjkuNmMtMC40LDAtMC45LTAuMy0wLjktMC45VjIxLjhjLTAuMS0wLjMsMC4zLTAuOSwwLjktMC45aDIyLjINCgkJCWMwLjQsMCwwLjksMC4zLDAuOSwwLjl2MjIuNUM1Mi44LDQ0LjUsNTIuNSw0NS4xLDUyLjIsNDUuMXogTTMwLjYsNDMuM2gyMC43di0yMUgzMC42VjQzLjN6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODZfMV8iIGNsYXNzPSJzdDEiIGQ9Ik00MC43LDQ0LjVjLTAuNCwwLTAuOS0wLjMtMC45LTFWMjIuMmMwLTAuNywwLjQtMSwwLjktMWMwLjQsMCwwLjksMC4zLDAuOSwxdjIxLjQNCgkJCUM0MS44LDQ0LjIsNDEuMyw0NC41LDQwLjcsNDQuNXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk4OF8xXyIgY2xhc3M9InN0MSIgZD0iTTUxLjUsMzAuM0gyOS43Yy0wLjQsMC0wLjktMC40LTAuOS0wLjljMC0wLjMsMC40LTAuOSwwLjktMC45aDIyDQoJCQljMC40LDAsMC45LDAuNCwwLjksMC45QzUyLjYsMjkuNyw1MS45LDMwLjMsNTEuNSwzMC4zeiIvPg0KCQk8Zz4NCgkJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODlfMV8iIGNsYXNzPSJzdDEiIGQ9Ik01MS41LDM3LjlIMjkuN2MtMC40LDAtMC45LTAuNC0wLjktMC45czAuMy0xLDAuOS0xaDIyYzAuNCwwLDAuOSwwLjQsMC45LDAuOQ0KCQkJCUM1Mi4zLDM3LjMsNTEuOSwzNy45LDUxLjUsMzcuOXoiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K", 
        "BasicPackage", 
        "Event");
    
    /// <summary>
    /// Listed only under Tables, whereas the row filter event also appears under Rows.
    /// </summary>
    public new IEnumerable<string> _Collections { get; set; } = new List<string>(){ 
        "Tables"};
    
    public new IEnumerable<string> _Tags { get; set; } = new List<string>(){ 
        "table", "datatable", "tables", "concatenate", "concatenatetables"};
}
