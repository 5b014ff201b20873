/*
 * Editor model for the get-cell-value step, built on ParentEventIde. A new step gets its defaults
 * from LoadActivityParametersDefault, which appends the templates and groups from
 * GetCellValueIdeParameters. A saved step goes through LoadActivityParametersFromJson: it maps the
 * stored JSON to GetCellValueParameters, lets the base class load the shared data, and then writes
 * each stored value into the EventParameters entry of the same name. Because that last step only
 * updates entries by name, every name it writes must already be in EventParameters. Three
 * properties at the end hold the step's identity, icon, collections and search tags.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using EventAuxiliaries;
using DataModels;
using Parser;
using TableEvents.CellEvents.GetCellValue;
using TableEventsIde.CellEventsIde.GetCellValueIde;
using TableEventsIde.ColEventsIde.AddColIde;

namespace TableEventsIde.CellEventsIde.GetCellValueIde
{
public class GetCellValueIde : ParentEventIde
{
    /// <summary>
    /// The JSON is mapped to a typed object before the base call, and the step's own values are
    /// written only after it. This keeps those values from being filled in before the base load has
    /// run.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        //load parameters
        GetCellValueParameters parameters =
        JsonActivityParser.MapJsonToClass<GetCellValueParameters>(activity.ActivityParameters);

        //load general info and variables
        base.LoadActivityParametersFromJson(activity, variables, activities);

        //load specific parameters
        LoadValuesFromJson(parameters);
    }

        /// <summary>
        /// Common defaults go in first, then flow defaults, then the step's own templates and
        /// groups. This order places the step-specific parameters after the shared ones in
        /// EventParameters and ParameterGroups.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            //default common to every activity
            base.LoadActivityParametersDefault(false);

            base.LoadActivityFlowParametersDefault(true, false);

            //add specific parameters
            EventParameters.AddRange(GetCellValueIdeParameters.Parameters(this));

            //Load parameter groups for the ide
            ParameterGroups.AddRange(GetCellValueIdeParameters.Groups());
        }

        /// <summary>
        /// Copies each property of the parsed parameters into the EventParameters entry of the same
        /// name through UpdateValue. The specific names match those created in
        /// GetCellValueIdeParameters.Parameters. IdNextActivityTrue is the only flow value restored
        /// here, and it is not among those names, so it has to be present among the entries the
        /// step already holds.
        /// </summary>
        private void LoadValuesFromJson(GetCellValueParameters parameters)
        {
            //base activity needed parameters
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);

            //Specific activity parameters

            EventParameters["TableName"].UpdateValue(parameters.TableName);
            // ColumnName and ColumnPosition are both restored even when only one was filled in,
            // because the validation on their templates lets either be null.
            EventParameters["ColumnName"].UpdateValue(parameters.ColumnName);
            EventParameters["ColumnPosition"].UpdateValue(parameters.ColumnPosition);
            // Row positions count data rows from 1, and the header row is not counted.
            EventParameters["RowPosition"].UpdateValue(parameters.RowPosition);
            // OutputVariable holds the name of the variable that receives the cell value, not the
            // value itself.
            EventParameters["OutputVariable"].UpdateValue(parameters.OutputVariable);


        }

        /// <summary>
        /// Set once per instance with five constructor arguments: the identifier
        /// "DataTableGetCellValue", the display name, the icon as an inline base64-encoded SVG data
        /// URI, and two more strings.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("DataTableGetCellValue",
            "Get cell value",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9IkdydXBvXzIyNSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTYxNS45MiAtMTczNikiPg0KCTxnIGlkPSJwYXJ0ZS1zdXBlcmlvciIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoNjE1LjkyIDE3MzYpIj4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk2MiIgY2xhc3M9InN0MCIgZD0iTTI5LjksMjcuNmgtNi42Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xbDAsMGg2LjYNCgkJCWMwLjYsMCwxLjEsMC41LDEuMSwxLjFDMzAuOSwyNy4xLDMwLjUsMjcuNiwyOS45LDI3LjZ6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjMiIGNsYXNzPSJzdDAiIGQ9Ik0xNi43LDI3LjZoLTQuM2MtMC42LDAtMS4yLTAuNS0xLjItMS4xczAuNS0xLjEsMS4xLTEuMWg0LjRjMC42LDAsMS4xLDAuNSwxLjEsMS4xDQoJCQlDMTcuOCwyNy4xLDE3LjQsMjcuNiwxNi43LDI3LjZ6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjQiIGNsYXNzPSJzdDAiIGQ9Ik01LjksMjcuNkgxLjVjLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWMwLTAuNiwwLjUtMS4xLDEuMS0xLjFoNC40YzAuNiwwLDEuMSwwLjUsMS4xLDEuMQ0KCQkJQzcsMjcuMSw2LjUsMjcuNiw1LjksMjcuNnoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk2NSIgY2xhc3M9InN0MCIgZD0iTTEuNSwxNy44Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFsMCwwdi00LjRjMC0wLjYsMC41LTEuMSwxLjEtMS4xczEuMSwwLjUsMS4xLDEuMXY0LjQNCgkJCUMyLjYsMTcuNCwyLjEsMTcuOCwxLjUsMTcuOEwxLjUsMTcuOHoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk2NiIgY2xhc3M9InN0MCIgZD0iTTUxLjcsNi44Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFsMCwwYzAtMS44LTEuNS0zLjItMy4yLTMuMkg1LjljLTEuOCwwLTMuMiwxLjUtMy4yLDMuMg0KCQkJYzAsMC42LTAuNSwxLjEtMS4xLDEuMVMwLjYsNi40LDAuNiw1LjhsMCwwYzAtMywyLjQtNS41LDUuNS01LjVoNDEuNWMzLDAsNS41LDIuNCw1LjUsNS41QzUyLjcsNi40LDUyLjMsNi44LDUxLjcsNi44TDUxLjcsNi44eiINCgkJCS8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NjciIGNsYXNzPSJzdDAiIGQ9Ik01MS43LDE3LjhjLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDB2LTQuNGMwLTAuNiwwLjUtMS4xLDEuMS0xLjFjMC42LDAsMS4xLDAuNSwxLjEsMS4xDQoJCQl2NC40QzUyLjcsMTcuNCw1Mi4zLDE3LjgsNTEuNywxNy44TDUxLjcsMTcuOHoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk2OCIgY2xhc3M9InN0MCIgZD0iTTUuOSw1Mi43Yy0zLDAtNS41LTIuNC01LjUtNS41YzAtMC42LDAuNS0xLjEsMS4xLTEuMXMxLjEsMC41LDEuMSwxLjENCgkJCWMwLDEuOCwxLjUsMy4yLDMuMiwzLjJjMC42LDAsMS4xLDAuNSwxLjEsMS4xQzcsNTIuMSw2LjUsNTIuNyw1LjksNTIuN0w1LjksNTIuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk2OSIgY2xhc3M9InN0MCIgZD0iTTE2LjcsNTIuN2gtNC4zYy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xaDQuNGMwLjYsMCwxLjEsMC41LDEuMSwxLjENCgkJCUMxNy44LDUyLjEsMTcuNCw1Mi43LDE2LjcsNTIuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk3MCIgY2xhc3M9InN0MCIgZD0iTTI5LjksNTIuN2gtNi42Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xbDAsMGg2LjYNCgkJCWMwLjYsMCwxLjEsMC41LDEuMSwxLjFDMzAuOSw1Mi4xLDMwLjUsNTIuNywyOS45LDUyLjd6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NzEiIGNsYXNzPSJzdDAiIGQ9Ik0xLjUsNDEuN2MtMC42LDAtMS4xLTAuNS0xLjEtMS4xbDAsMHYtNC40YzAtMC42LDAuNS0xLjEsMS4xLTEuMXMxLjEsMC41LDEuMSwxLjFsMCwwdjQuNA0KCQkJQzIuNiw0MS4zLDIuMSw0MS43LDEuNSw0MS43TDEuNSw0MS43eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTcyIiBjbGFzcz0ic3QwIiBkPSJNNDcuMiw1Mi43Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xbDAsMGMxLjgsMCwzLjItMS41LDMuMi0zLjINCgkJCWMwLTAuNiwwLjUtMS4xLDEuMS0xLjFjMC42LDAsMS4xLDAuNSwxLjEsMS4xbDAsMEM1Mi43LDUwLjMsNTAuMyw1Mi43LDQ3LjIsNTIuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk3MyIgY2xhc3M9InN0MCIgZD0iTTQwLjgsNTIuN2gtNC40Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xaDQuNGMwLjYsMCwxLjEsMC41LDEuMSwxLjENCgkJCUM0MS45LDUyLjEsNDEuMyw1Mi43LDQwLjgsNTIuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk3NCIgY2xhc3M9InN0MCIgZD0iTTUxLjcsNDEuN2MtMC42LDAtMS4xLTAuNS0xLjEtMS4xbDAsMHYtNC40YzAtMC42LDAuNS0xLjEsMS4xLTEuMWMwLjYsMCwxLjEsMC41LDEuMSwxLjENCgkJCXY0LjRDNTIuNyw0MS4zLDUyLjMsNDEuNyw1MS43LDQxLjdMNTEuNyw0MS43eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTc1IiBjbGFzcz0ic3QwIiBkPSJNMS41LDMwLjljLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDB2LTYuNmMwLTAuNiwwLjUtMS4xLDEuMS0xLjFzMS4xLDAuNSwxLjEsMS4xbDAsMHY2LjYNCgkJCUMyLjYsMzAuMywyLjEsMzAuOSwxLjUsMzAuOUwxLjUsMzAuOXoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk3NiIgY2xhc3M9InN0MCIgZD0iTTQwLjgsMjcuNmgtNC40Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xaDQuNGMwLjYsMCwxLjEsMC41LDEuMSwxLjENCgkJCUM0MS45LDI3LjEsNDEuMywyNy42LDQwLjgsMjcuNnoiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk3NyIgY2xhc3M9InN0MCIgZD0iTTUxLjcsMjcuNmgtNC40Yy0wLjYsMC0xLjEtMC41LTEuMS0xLjFjMC0wLjYsMC41LTEuMSwxLjEtMS4xbDAsMGg0LjQNCgkJCWMwLjYsMCwxLjEsMC41LDEuMSwxLjFDNTIuNywyNy4xLDUyLjMsMjcuNiw1MS43LDI3LjZ6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NzgiIGNsYXNzPSJzdDAiIGQ9Ik0yNi43LDMwLjljLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDB2LTYuNmMwLTAuNiwwLjUtMS4xLDEuMS0xLjFzMS4xLDAuNSwxLjEsMS4xbDAsMA0KCQkJdjYuNkMyNy43LDMwLjMsMjcuMywzMC45LDI2LjcsMzAuOUwyNi43LDMwLjl6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5NzkiIGNsYXNzPSJzdDAiIGQ9Ik0yNi43LDQxLjdjLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDB2LTQuNGMwLTAuNiwwLjUtMS4xLDEuMS0xLjFzMS4xLDAuNSwxLjEsMS4xdjQuNA0KCQkJQzI3LjcsNDEuMywyNy4zLDQxLjcsMjYuNyw0MS43TDI2LjcsNDEuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk4MCIgY2xhc3M9InN0MCIgZD0iTTI2LjcsNTIuN2MtMC42LDAtMS4xLTAuNS0xLjEtMS4xbDAsMHYtNC40YzAtMC42LDAuNS0xLjEsMS4xLTEuMXMxLjEsMC41LDEuMSwxLjFsMCwwDQoJCQl2NC40QzI3LjcsNTIuMSwyNy4zLDUyLjcsMjYuNyw1Mi43TDI2LjcsNTIuN3oiLz4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTk4MSIgY2xhc3M9InN0MCIgZD0iTTI2LjcsMTcuOGMtMC42LDAtMS4xLTAuNS0xLjEtMS4xbDAsMHYtNC40YzAtMC42LDAuNS0xLjEsMS4xLTEuMXMxLjEsMC41LDEuMSwxLjF2NC40DQoJCQlDMjcuNywxNy40LDI3LjMsMTcuOCwyNi43LDE3LjhMMjYuNywxNy44eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTgyIiBjbGFzcz0ic3QwIiBkPSJNMjYuNyw2LjhjLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDBWMS41YzAtMC42LDAuNS0xLjEsMS4xLTEuMXMxLjEsMC41LDEuMSwxLjF2NC40DQoJCQlDMjcuNyw2LjQsMjcuMyw2LjgsMjYuNyw2LjhMMjYuNyw2Ljh6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODMiIGNsYXNzPSJzdDAiIGQ9Ik01MS43LDMwLjljLTAuNiwwLTEuMS0wLjUtMS4xLTEuMWwwLDB2LTYuNmMwLTAuNiwwLjUtMS4xLDEuMS0xLjFjMC42LDAsMS4xLDAuNSwxLjEsMS4xDQoJCQlsMCwwdjYuNkM1Mi43LDMwLjMsNTIuMywzMC45LDUxLjcsMzAuOUw1MS43LDMwLjl6Ii8+DQoJCTxwYXRoIGlkPSJSZWN0w6FuZ3Vsb18zODUiIGNsYXNzPSJzdDAiIGQ9Ik01LDAuM2gyMi43bDAsMHYyNy4zbDAsMEgwLjRsMCwwVjQuOUMwLjQsMi40LDIuNCwwLjMsNSwwLjN6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event");
        /// <summary>
        /// The step is listed under two collections, Tables and Cells.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = ["Tables","Cells"];
        /// <summary>
        /// The search tags are lowercase words and include the whole step name written as one word.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = ["table", "datatable", "cell", "get","value", "getcellvalue"];
    }
}
