/*
 * Describes a table event identified as DataTableSelectCol ("Select column") and builds its list
 * of editable parameters. LoadActivityParametersDefault creates that list from the base defaults
 * plus the templates and groups in SelectColIdeParameters. LoadActivityParametersFromJson reads a
 * stored activity's JSON into SelectColParameters and copies the values into those entries by
 * name. Because entries are looked up by string key, the names used here, in
 * SelectColIdeParameters and in SelectColParameters must stay in step.
 */
using CompoundDataModels.Interfaces;
using EventAuxiliaries;
using DataModels;
using System.Collections.Generic;

namespace TableEventsIde.ColEventsIde.SelectColIde
{
    public class SelectColIde : ParentEventIde
    {
        /// <summary>
        /// Declared with new, so it hides the base member instead of overriding it: code that holds
        /// this object as a ParentEventIde reads the base class's value, not this one. The
        /// arguments are the internal id, the display name, an SVG image encoded as a base64 data
        /// URI, and two further labels.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } = 
            new InternalEventParameters("DataTableSelectCol", "Select column",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGcgaWQ9ImNvbHVtbmEtZGUtaG9qYS1kZS1jYWxjdWxvIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgwKSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk1NyIgY2xhc3M9InN0MCIgZD0iTTUwLjgsMy40SDEuOUMwLjksMy40LDAsNC4zLDAsNS4zdjQzLjJjMCwwLjYsMC4zLDEuMiwwLjksMS42bDAuNCwwLjJsMC40LDAuMQ0KCQljMC4xLDAsMC4zLDAsMC40LDBoNDguOGMwLjEsMCwwLjMsMCwwLjQsMGgwLjFsMCwwYzAuOS0wLjMsMS41LTEsMS41LTEuOVY1LjNDNTIuNyw0LjMsNTEuOCwzLjQsNTAuOCwzLjR6IE03LjcsNDguN2gtNg0KCQljLTAuMSwwLTAuMS0wLjEtMC4xLTAuM3YtNS4xaDYuMVY0OC43eiBNNy43LDQxLjdIMS42di01LjVoNi4xVjQxLjd6IE03LjcsMzQuNUgxLjZ2LTUuOGg2LjFWMzQuNXogTTcuNywyNi45SDEuNnYtNi40aDYuMVYyNi45eg0KCQkgTTcuNywxOC45SDEuNnYtNi4xaDYuMVYxOC45eiBNMjIsNDguN0g5LjV2LTUuNEgyMkwyMiw0OC43TDIyLDQ4Ljd6IE0yMiw0MS43SDkuNXYtNS41SDIyQzIyLDM2LjIsMjIsNDEuNywyMiw0MS43eiBNMjIsMzQuNUg5LjUNCgkJdi01LjhIMjJDMjIsMjguNywyMiwzNC41LDIyLDM0LjV6IE0yMiwyNi45SDkuNXYtNi40SDIyTDIyLDI2LjlMMjIsMjYuOXogTTIyLDE4LjlIOS41di02LjFIMjJDMjIsMTIuOCwyMiwxOC45LDIyLDE4Ljl6IE0yMiwxMQ0KCQlIOS41VjVIMjJMMjIsMTFMMjIsMTF6IE0zNi4zLDQ4LjdIMjMuN3YtNS40aDEyLjdWNDguN3ogTTM2LjMsNDEuN0gyMy43di01LjVoMTIuN1Y0MS43eiBNMzYuMywzNC41SDIzLjd2LTUuOGgxMi43VjM0LjV6DQoJCSBNMzYuMywyNi45SDIzLjd2LTYuNGgxMi43VjI2Ljl6IE0zNi4zLDE4LjlIMjMuN3YtNi4xaDEyLjdWMTguOXogTTM2LjMsMTFIMjMuN1Y1aDEyLjdWMTF6IE01MS4xLDQ4LjVjMCwwLjEsMCwwLjEtMC4xLDAuM0gzOC4xDQoJCXYtNS40aDEzVjQ4LjV6IE01MS4xLDQxLjdoLTEzdi01LjVoMTNWNDEuN3ogTTUxLjEsMzQuNWgtMTN2LTUuOGgxM1YzNC41eiBNNTEuMSwyNi45aC0xM3YtNi40aDEzVjI2Ljl6IE01MS4xLDE4LjloLTEzdi02LjFoMTMNCgkJVjE4Ljl6IE01MS4xLDExaC0xM1Y1aDEyLjdjMC4xLDAsMC4zLDAuMSwwLjMsMC4zVjExTDUxLjEsMTF6IE0zNi4zLDQ4LjdIMjMuN1Y1aDEyLjdWNDguN0wzNi4zLDQ4Ljd6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==",
            "BasicPackage", "Event");

        /// <summary>
        /// These repeat the first two arguments given to _InternalParameters, so a rename has to be
        /// made in both places.
        /// </summary>
        public string ActivityName { get; set; } = "DataTableSelectCol";
        public string IdeName { get; set; } = "Select column";

        /// <summary>
        /// Each instance gets its own new list of the two collection names the event is filed
        /// under.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Tables", "Columns" };

        /// <summary>
        /// Lowercase search words, including the joined form of the two words in the display name.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "table", "datatable", "col", "column", "select", "selectcolumn" };

        /// <summary>
        /// The JSON is mapped onto SelectColParameters before the base load runs. The mapped values
        /// are applied only after the base call, so they replace anything the base call writes to
        /// the same entries.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            ColEvents.SelectCol.SelectColParameters parameters = Parser.JsonActivityParser.MapJsonToClass<ColEvents.SelectCol.SelectColParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Builds the parameter set in a fixed order: the base defaults, then the flow parameters,
        /// then this event's four templates, then the In and Out groups that arrange them.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault(true, false);
            base.EventParameters.AddRange(SelectColIdeParameters.Parameters(this));
            base.ParameterGroups.AddRange(SelectColIdeParameters.Groups());
        }

        /// <summary>
        /// Writes each stored value into the entry of the same name, so every key must already
        /// exist in EventParameters. Four of the keys come from SelectColIdeParameters.Parameters.
        /// IdNextActivityTrue is not one of those templates and must already be in the list from
        /// the base setup.
        /// </summary>
        private void LoadValuesFromJson(ColEvents.SelectCol.SelectColParameters parameters)
        {
            base.EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            base.EventParameters["TableName"].UpdateValue(parameters.TableName);
            base.EventParameters["ColumnsName"].UpdateValue(parameters.ColumnsName);
            base.EventParameters["ColumnsPosition"].UpdateValue(parameters.ColumnsPosition);
            base.EventParameters["NewTableName"].UpdateValue(parameters.NewTableName);
        }
    }
}
