/*
 * Defines the add-row event with its fixed metadata (an identifier, the title Add row, an SVG icon
 * as a base64 data URI, and the strings BasicPackage and Event) and the Tables and Rows
 * collections and search tags it is listed under. Default setup takes its two inputs, TableName
 * and Values, from AddRowIdeParameters. Loading a saved activity maps its JSON into
 * AddRowParameters and writes each field into the EventParameters entry named the same. The two
 * methods share the inherited EventParameters and ParameterGroups with ParentEventIde.
 */
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using RowEvents.AddRow;
using Parser;
using EventAuxiliaries;

namespace TableEventsIde.RowEventsIde.AddRowIde
{
    /// <summary>
    /// Follows the same pattern as SwapColsIde, differing only in the parameter class used and the
    /// names copied.
    /// </summary>
    public class AddRowIde : ParentEventIde
    {    
        /// <summary>
        /// Arguments are positional: an identifier string, the display title, the icon data URI,
        /// then BasicPackage and Event.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new
        (
            "DataTableAddRow",
            "Add row",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9IkdydXBvXzI3OSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTEuNjU5IDk2Mi4yMTYpIj4NCgk8ZyBpZD0iY29ycmVjdG8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDc1OSA4NDQuNjAzKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzYiIGNsYXNzPSJzdDAiIGQ9Ik0tNzQ4LjItMTc1OC43di03LjJjMC0yLDEuNi0zLjYsMy41LTMuNmgzNi44YzEuOSwwLDMuNSwxLjcsMy41LDMuNnY3LjINCgkJCWMwLDItMS42LDMuNi0zLjUsMy42aC0zNi44Qy03NDYuNi0xNzU1LjEtNzQ4LjItMTc1Ni43LTc0OC4yLTE3NTguN3ogTS03MDYuNy0xNzY1LjljMC0wLjYtMC42LTEuMi0xLjItMS4yaC0zNi44DQoJCQljLTAuNiwwLTEuMiwwLjYtMS4yLDEuMnY3LjJjMCwwLjYsMC42LDEuMiwxLjIsMS4yaDM2LjhjMC42LDAsMS4yLTAuNiwxLjItMS4yVi0xNzY1Ljl6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzciIGNsYXNzPSJzdDAiIGQ9Ik0tNzQ4LjItMTc4Mi4xdi0xOS4xYzAtMiwxLjYtMy42LDMuNS0zLjZoMzYuOGMxLjksMCwzLjUsMS43LDMuNSwzLjZ2MTkuMQ0KCQkJYzAsMi0xLjYsMy42LTMuNSwzLjZoLTM2LjhDLTc0Ni42LTE3NzguNC03NDguMi0xNzgwLjEtNzQ4LjItMTc4Mi4xeiBNLTcwNi43LTE4MDEuMmMwLTAuNi0wLjYtMS4yLTEuMi0xLjJoLTM2LjgNCgkJCWMtMC42LDAtMS4yLDAuNi0xLjIsMS4ydjE5LjFjMCwwLjYsMC42LDEuMiwxLjIsMS4yaDM2LjhjMC42LDAsMS4yLTAuNiwxLjItMS4yVi0xODAxLjJ6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzgiIGNsYXNzPSJzdDAiIGQ9Ik0tNzI4LjMtMTc1Ni4zdi0xMS45YzAtMC42LDAuNi0xLjIsMS4yLTEuMmMwLjYsMCwxLjIsMC42LDEuMiwxLjJ2MTEuOQ0KCQkJYzAsMC42LTAuNiwxLjItMS4yLDEuMkMtNzI3LjctMTc1NS4yLTcyOC4zLTE3NTUuNy03MjguMy0xNzU2LjNMLTcyOC4zLTE3NTYuM0wtNzI4LjMtMTc1Ni4zeiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM5IiBjbGFzcz0ic3QwIiBkPSJNLTcyOC4zLTE3NzkuN3YtMjRjMC0wLjYsMC42LTEuMiwxLjItMS4yYzAuNiwwLDEuMiwwLjYsMS4yLDEuMnYyNGMwLDAuNi0wLjYsMS4yLTEuMiwxLjINCgkJCUMtNzI3LjctMTc3OC40LTcyOC4zLTE3NzktNzI4LjMtMTc3OS43eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTQwIiBjbGFzcz0ic3QwIiBkPSJNLTc0Ny44LTE3OTEuN2MwLTAuNiwwLjYtMS4yLDEuMi0xLjJoNDEuMWMwLjYsMCwxLjIsMC42LDEuMiwxLjJjMCwwLjYtMC42LDEuMi0xLjIsMS4yDQoJCQloLTQxLjFDLTc0Ny4yLTE3OTAuNS03NDcuOC0xNzkxLTc0Ny44LTE3OTEuN3oiLz4NCgkJPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMTY2MSIgY2xhc3M9InN0MCIgZD0iTS03NjMuNi0xNzczLjljMCwwLjYtMC40LDEuMS0xLjEsMS4xbDAsMGwtMy4yLDBsMCwzLjZjMCwwLjYtMC42LDEuMS0xLjMsMS4xDQoJCQkJYy0wLjYsMC0xLjEtMC40LTEuMS0xLjFsMC0zLjRsLTMsMGMtMC42LDAtMS4yLTAuNS0xLjMtMS4xYzAtMC42LDAuNS0xLjIsMS4xLTEuM2MwLDAsMCwwLDAuMiwwbDMsMGwwLTNjMC0wLjYsMC42LTEuMSwxLjMtMS4xDQoJCQkJYzAuNiwwLDEuMSwwLjQsMS4xLDEuMWwwLDNsMywwQy03NjQtMTc3NC45LTc2My42LTE3NzQuNS03NjMuNi0xNzczLjlMLTc2My42LTE3NzMuOXoiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event"
        );
        /// <summary>
        /// The collections list it under both Tables and Rows, matching the tags below, which name
        /// both table and row.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() 
        {
            "Tables",
            "Rows"
        };
        public IEnumerable<string> _Tags { get; set; } = new List<string>() 
        {
            "table",
            "datatable",
            "row",
            "add",
            "addrow"
        };
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The mapping happens before the base call, and the values are written after it, so
            // the saved TableName, Values and IdNextActivityTrue are the last values set on those
            // entries.
            AddRowParameters activityParameters = JsonActivityParser.MapJsonToClass<AddRowParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(activityParameters);
        }

        /// <summary>
        /// Whatever dualOut is, the base defaults load with false and the flow defaults with true,
        /// false. Templates go in before groups, and each group leaf points to a template by name.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            base.EventParameters.AddRange(AddRowIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(AddRowIdeParameters.Groups());
        }
        /// <summary>
        /// The keys TableName and Values must match the template names in
        /// AddRowIdeParameters.Parameters. IdNextActivityTrue is not created by that class.
        /// </summary>
        private void LoadValuesFromJson(AddRowParameters parameters)
		{
			// UpdateValue gets the mapped field as it is, including null when the JSON lacks it.
			base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["TableName"].UpdateValue(parameters.TableName);
            base.EventParameters["Values"].UpdateValue(parameters.Values);
        }
    }
}
