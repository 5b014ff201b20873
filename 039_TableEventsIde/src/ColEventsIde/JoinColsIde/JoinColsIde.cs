/*
 * Works as the editor-side model of a "join columns" table event. It supplies fixed metadata and
 * builds its parameters from JoinColsIdeParameters. When a saved activity is loaded, the JSON is
 * mapped onto ColEvents.JoinCols.JoinColsParameters before the base class loads. Seven values are
 * then copied by key into EventParameters: the next-activity id, table name, separator, column
 * names, column positions, the keep-original flag and the new column name. The loading sequence
 * matches the delete-column event; only the keys differ.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;

namespace TableEventsIde.ColEventsIde.JoinColsIde
{
    /// <summary>
    /// Holds no state of its own beyond the metadata properties; all parameter values live in the
    /// inherited EventParameters and ParameterGroups.
    /// </summary>
    public class JoinColsIde : ParentEventIde
    {
        #region Properties
        /// <summary>
        /// Same shape as the other events' metadata: identifier "DataTableJoinCols", display label,
        /// inline base64 SVG icon, and package and kind strings.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new(
            "DataTableJoinCols",
            "Join columns",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxnIGlkPSJHcnVwb18yNzlfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0xLjY1OSA5NjIuMjE2KSI+DQoJPGcgaWQ9ImNvcnJlY3RvXzFfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSg3NTkgODQ0LjYwMykiPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM2XzFfIiBjbGFzcz0ic3QwIiBkPSJNLTcwNy45LTE3NTMuOGgtNy4yYy0xLjksMC0zLjYtMS42LTMuNi0zLjZ2LTM3LjljMC0xLjksMS42LTMuNiwzLjYtMy42aDcuMg0KCQkJYzEuOSwwLDMuNiwxLjYsMy42LDMuNnYzNy45Qy03MDQuNS0xNzU1LjUtNzA2LTE3NTMuOC03MDcuOS0xNzUzLjh6IE0tNzE1LjEtMTc5Ni40Yy0wLjYsMC0xLjIsMC42LTEuMiwxLjJ2MzcuOQ0KCQkJYzAsMC42LDAuNiwxLjIsMS4yLDEuMmg3LjJjMC42LDAsMS4yLTAuNiwxLjItMS4ydi0zNy45YzAtMC42LTAuNi0xLjItMS4yLTEuMkgtNzE1LjF6Ii8+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzhfMV8iIGNsYXNzPSJzdDAiIGQ9Ik0tNzA1LjctMTc3NS4xaC0xMS44Yy0wLjYsMC0xLjItMC42LTEuMi0xLjJzMC42LTEuMiwxLjItMS4yaDExLjgNCgkJCWMwLjYsMCwxLjIsMC42LDEuMiwxLjJTLTcwNC45LTE3NzUuMS03MDUuNy0xNzc1LjFMLTcwNS43LTE3NzUuMUwtNzA1LjctMTc3NS4xeiIvPg0KCTwvZz4NCjwvZz4NCjxnIGlkPSJHcnVwb18yNzlfMDAwMDAxNjk1MzgyMTAxOTQ3MTM4NjI2MjAwMDAwMDY1NTk0ODEwMTM2NDAxNDg4NjlfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMS42NTkgOTYyLjIxNikiPg0KCTxnIGlkPSJjb3JyZWN0b18wMDAwMDExMTE4MTI3Mjg0NjExMzI3NzEyMDAwMDAwNjc4NjU2NTI1ODAyOTQzNTUyMl8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDc1OSA4NDQuNjAzKSI+DQoJCTxwYXRoIGlkPSJUcmF6YWRvXzE5MzZfMDAwMDAwNDA1NTAyOTk1MDM1MTk3NDAwNzAwMDAwMTY5MzI4NjQ4NDg5NTMxMTgzOThfIiBjbGFzcz0ic3QwIiBkPSJNLTc0Ni41LTE3NTMuOGgtNy4yDQoJCQljLTEuOSwwLTMuNi0xLjYtMy42LTMuNnYtMzcuOWMwLTEuOSwxLjYtMy42LDMuNi0zLjZoNy4yYzEuOSwwLDMuNiwxLjYsMy42LDMuNnYzNy45Qy03NDMuMS0xNzU1LjUtNzQ0LjYtMTc1My44LTc0Ni41LTE3NTMuOHoNCgkJCSBNLTc1My43LTE3OTYuNGMtMC42LDAtMS4yLDAuNi0xLjIsMS4ydjM3LjljMCwwLjYsMC42LDEuMiwxLjIsMS4yaDcuMmMwLjYsMCwxLjItMC42LDEuMi0xLjJ2LTM3LjljMC0wLjYtMC42LTEuMi0xLjItMS4yDQoJCQlILTc1My43eiIvPg0KCQk8cGF0aCBpZD0iVHJhemFkb18xOTM4XzAwMDAwMDY5MzU4MDcwOTMyNTA1NjUyMjMwMDAwMDE2MzM5MzE4MjA4NTE4MjE5MTM4XyIgY2xhc3M9InN0MCIgZD0iTS03NDQuMy0xNzc1LjFoLTExLjgNCgkJCWMtMC42LDAtMS4yLTAuNi0xLjItMS4yczAuNi0xLjIsMS4yLTEuMmgxMS44YzAuNiwwLDEuMiwwLjYsMS4yLDEuMlMtNzQzLjUtMTc3NS4xLTc0NC4zLTE3NzUuMUwtNzQ0LjMtMTc3NS4xTC03NDQuMy0xNzc1LjF6Ii8+DQoJPC9nPg0KPC9nPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE2NjEiIGNsYXNzPSJzdDAiIGQ9Ik0xNS4yLDUuOWMwLDAuNy0wLjUsMS4yLTEuMiwxLjJsMCwwaC0zLjRWMTFjMCwwLjctMC43LDEuMi0xLjMsMS4yYy0wLjcsMC0xLjItMC41LTEuMi0xLjINCgkJVjcuM0g0LjhjLTAuNywwLTEuMy0wLjUtMS4zLTEuMlM0LDQuOCw0LjcsNC44YzAsMCwwLDAsMC4xLDBoMy4zVjEuNGMwLTAuNywwLjctMS4yLDEuMy0xLjJjMC43LDAsMS4yLDAuNSwxLjIsMS4ydjMuM2gzLjMNCgkJQzE0LjcsNC44LDE1LjIsNS4zLDE1LjIsNS45TDE1LjIsNS45eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event"
        );
        /// <summary>
        /// Same categories as the delete-column event, so both are listed under tables and columns.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Tables", "Columns" };
        /// <summary>
        /// Search keywords; "joincolumns" covers a single-word search for the full action.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "table", "datatable", "col", "column", "join", "joincolumns" };
        #endregion
        #region Functions
        /// <summary>
        /// Mapping happens before the base load, and the event values are written after it, so the
        /// JSON values are the last ones written to these seven entries.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable>? variables, List<IEventIde> activities)
        {
            // Assumes ActivityParameters is non-null; the mapped class must expose properties
            // matching the seven names read in LoadValuesFromJson.
            ColEvents.JoinCols.JoinColsParameters parameters = Parser.JsonActivityParser.MapJsonToClass<ColEvents.JoinCols.JoinColsParameters>(activity.ActivityParameters!);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }
        /// <summary>
        /// dualOut is not passed on: the base always gets false, and the flow setup gets true and
        /// false, as in the delete-column event.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true) 
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            // Adds six templates; KeepOriginal starts as false through its template default.
            EventParameters.AddRange(JoinColsIdeParameters.Parameters(this));
            // Adds two groups, "In" and then "Out", in that order.
            ParameterGroups.AddRange(JoinColsIdeParameters.Groups());
        }
        /// <summary>
        /// Looks up every entry by string key, so all seven keys must already be in
        /// EventParameters. Renaming a template key without changing it here breaks loading.
        /// </summary>
        private void LoadValuesFromJson(ColEvents.JoinCols.JoinColsParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["TableName"].UpdateValue(parameters.TableName);
            EventParameters["Separator"].UpdateValue(parameters.Separator);
            EventParameters["ColumnsName"].UpdateValue(parameters.ColumnsName);
            EventParameters["ColumnsPosition"].UpdateValue(parameters.ColumnsPosition);
            // KeepOriginal is copied like the others; NewColName's validation depends on its
            // value, as set up in JoinColsIdeParameters.
            EventParameters["KeepOriginal"].UpdateValue(parameters.KeepOriginal);
            EventParameters["NewColName"].UpdateValue(parameters.NewColName);
        }
        #endregion
    }
}
