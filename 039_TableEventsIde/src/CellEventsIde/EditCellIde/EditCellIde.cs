/*
 * Describes, for the editor, a table event that writes a new value into one cell. It holds the
 * event's key, label, icon, package and kind, plus its categories and search tags. A new event
 * takes the base flow defaults and then gets the inputs and groups built by EditCellIdeParameters.
 * A saved event is rebuilt by deserializing its JSON into EditCellParameters, running the base
 * load, and then copying six fields into the named EventParameters entries.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;
using TableEvents.CellEvents.EditCell;

namespace TableEventsIde.CellEventsIde.EditCellIde
{
  public class EditCellIde : ParentEventIde
  {
    /// <summary>
    /// Identity handed to the base: the event key, its display label, an icon given as a
    /// base64-encoded SVG data URI, and two classification strings.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
      "DataTableEditCell",
      "Edit Cell",
      "data:image/svg+xml;base64," +
        "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzI5NDI1Nzt9DQo8L3N0eWxlPg0KPGcgaWQ9Im5vdGUtZWRpdC1saW5lIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtNS4zMzMgLTIuNjYyKSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk2NSIgY2xhc3M9InN0MCIgZD0iTTUzLjgsNDYuMUg5LjNWMTcuNmgzM2wyLjctMi40SDEwLjNjLTIuMSwwLTMuNywxLjItMy43LDIuN1Y0NmMwLDEuNSwxLjYsMi43LDMuNywyLjdoNDIuMQ0KCQljMi4xLDAsMy43LTEuMiwzLjctMi43VjIwLjdsLTIuNCwyLjVWNDYuMXoiLz4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTY2IiBjbGFzcz0ic3QwIiBkPSJNNTcuOSwxMy41bC0zLjEtMy4zYy0wLjYtMC42LTEuNS0wLjYtMi4xLDBsMCwwTDM5LjksMjMuMWwtMSw0LjVjLTAuMSwwLjktMC40LDEuNiwxLjIsMS44DQoJCWMwLjEsMCwwLjEsMCwwLjMsMGMwLjEsMCwwLjEsMCwwLjQsMGw0LjUtMC45TDU4LDE1LjhDNTguNSwxNSw1OC41LDE0LjEsNTcuOSwxMy41TDU3LjksMTMuNUw1Ny45LDEzLjV6IE00NC4xLDI2LjdsLTMuNCwwLjcNCgkJbDAuNy0zLjRsOS42LTkuN2wyLjcsMi43TDQ0LjEsMjYuN3ogTTU0LjksMTYuMWwtMi43LTIuN2wxLjMtMS41bDIuNywyLjdMNTQuOSwxNi4xeiIvPg0KPC9nPg0KPC9zdmc+DQo=",
      "BasicPackage",
      "Event"
    );

    public override void LoadActivityParametersFromJson(
      BaseActivity activity,
      List<Variable> variables,
      List<IEventIde> activities
    )
    {
      // The JSON is deserialized before the base call. Its values are copied only after
      // base.LoadActivityParametersFromJson has run, so these six fields are written after
      // whatever the base loads.
      var dataDeserialized = JsonActivityParser.MapJsonToClass<EditCellParameters>(activity.ActivityParameters);
      base.LoadActivityParametersFromJson(activity, variables, activities);
      LoadValuesFromJson(dataDeserialized);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
      // The caller's dualOut is not forwarded: the base always receives false here. The flow
      // defaults are then loaded with (true, false) before this event's own templates and groups
      // are appended.
      base.LoadActivityParametersDefault(false);
      base.LoadActivityFlowParametersDefault(true, false);

      this.EventParameters.AddRange(EditCellIdeParameters.Parameters(this));
      this.ParameterGroups.AddRange(EditCellIdeParameters.Groups());
    }

    private void LoadValuesFromJson(EditCellParameters parameters)
    {
      // Each key must name an entry already present in EventParameters. The five input names match
      // those created in EditCellIdeParameters.Parameters, so renaming one side means renaming the
      // other.
      EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
      EventParameters["TableName"].UpdateValue(parameters.TableName);
      EventParameters["ColumnName"].UpdateValue(parameters.ColumnName);
      EventParameters["ColumnPosition"].UpdateValue(parameters.ColumnPosition);
      EventParameters["RowPosition"].UpdateValue(parameters.RowPosition);
      EventParameters["NewValue"].UpdateValue(parameters.NewValue);
    }


    /// <summary>
    /// Category names and lowercase search tags for this event; both are plain lists that the
    /// setters can replace.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Tables", "Cells" };
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "table", "datatable", "cell", "edit", "editcell" };
  }
}
