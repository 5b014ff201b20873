/*
 * Editor-side definition of the list sum event, which reads one variable and writes its result to
 * another. SumIde supplies the event's metadata and fills its parameters either with defaults or
 * from a saved activity's JSON, and SumIdeParameters builds the two templates and two groups that
 * the default load appends. The names VariableName and Output link the templates, the group leaves
 * and LoadValuesFromJson; a rename has to be made in all three. Both variables are typed Integer
 * by default, with Decimal also allowed.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using ListEvents.Sum;
using Parser;

namespace ListEventsIde.SumIde
{
    /// <summary>
    /// Overrides only the two loading methods; EventParameters and ParameterGroups are inherited
    /// and shared by both.
    /// </summary>
    public class SumIde: ParentEventIde
    {
        /// <summary>
        /// Hidden with new rather than overridden, so a ParentEventIde reference sees the base
        /// member; the icon is an SVG image carried as a base64 data URI.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } =
            new("ListSum", "Sum",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCAzNiAzNiIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgMzYgMzY7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuMjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDJ7ZmlsbDojMzI0QTVFO30NCjwvc3R5bGU+DQo8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTMuMSIgeTE9IjcuNiIgeDI9IjM0LjIiIHkyPSI3LjYiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSIxMy4yIiB5MT0iMzAuOSIgeDI9IjM0LjIiIHkyPSIzMC45Ii8+DQo8Zz4NCgk8cGF0aCBjbGFzcz0ic3QxIiBkPSJNNC40LDYuM0w0LjQsNi4zbC0xLDAuNkwzLjIsNi4zbDEuMy0wLjhoMC44djUuOUg0LjRWNi4zeiIvPg0KPC9nPg0KPGc+DQoJPHBhdGggY2xhc3M9InN0MSIgZD0iTTMuMywyMi42VjIybDAuNi0wLjZjMS41LTEuMywyLjEtMi4xLDIuMS0zYzAtMC42LTAuNC0xLjEtMS4xLTEuMWMtMC42LDAtMC45LDAuMi0xLjEsMC42bC0wLjItMC42DQoJCWMwLjQtMC40LDAuOS0wLjYsMS43LTAuNmMxLjMsMCwxLjcsMC45LDEuNywxLjdjMCwxLjEtMC44LDEuOS0yLjEsM2wtMC40LDAuNGwwLDBoMi42djAuOEM3LjEsMjIuNiwzLjMsMjIuNiwzLjMsMjIuNnoiLz4NCjwvZz4NCjxnPg0KCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0zLjcsMzIuOEMzLjksMzMsNC40LDMzLjIsNSwzMy4yYzAuOSwwLDEuMy0wLjYsMS4zLTEuMWMwLTAuOC0wLjgtMS4xLTEuNS0xLjFINC4ydi0wLjZoMC40DQoJCWMwLjYsMCwxLjMtMC40LDEuMy0wLjljMC0wLjQtMC40LTAuOS0wLjktMC45Yy0wLjQsMC0wLjksMC4yLTEuMSwwLjRsLTAuMi0wLjZDNC4xLDI4LjIsNC42LDI4LDUuMiwyOGMxLjEsMCwxLjcsMC44LDEuNywxLjMNCgkJYzAsMC42LTAuNCwxLjEtMS4xLDEuM2wwLDBjMC44LDAuMiwxLjMsMC44LDEuMywxLjVjMCwwLjktMC44LDEuNy0yLjEsMS43Yy0wLjYsMC0xLjEtMC4yLTEuNS0wLjRMMy43LDMyLjh6Ii8+DQo8L2c+DQo8ZyBpZD0iYWRkIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgxNy4xNTIgLTAuMDMzKSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTY2MSIgY2xhc3M9InN0MiIgZD0iTTExLjksMTljMCwwLjgtMC42LDEuMi0xLjIsMS4ybDAsMEg3LjF2NC4xYzAsMC44LTAuOCwxLjItMS40LDEuMnMtMS4yLTAuNi0xLjItMS4ydi0zLjlIMQ0KCQljLTAuOCwwLTEuNC0wLjYtMS40LTEuMmMwLTAuOCwwLjYtMS40LDEuMi0xLjRjMCwwLDAsMCwwLjIsMGgzLjV2LTMuNmMwLTAuOCwwLjgtMS4yLDEuNC0xLjJjMC42LDAsMS4yLDAuNiwxLjIsMS4ydjMuNWgzLjUNCgkJQzExLjUsMTcuNywxMS45LDE4LjMsMTEuOSwxOUwxMS45LDE5eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
                "BasicPackage", "Event");

        public new IEnumerable<string> _Collections { get; set; } = new List<string>() { "List" };
        /// <summary>
        /// Filed under the List collection with the single tag sum.
        /// </summary>
        public new IEnumerable<string> _Tags { get; set; } = new List<string>() { "sum" };

        /// <summary>
        /// JSON is mapped to SumParameters before the base load, and its values are copied in
        /// afterwards so they are applied after the base class's own loading.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables,
            List<IEventIde> activities)
        {
            SumParameters parameters = JsonActivityParser.MapJsonToClass<SumParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            LoadValuesFromJson(parameters);
        }

        /// <summary>
        /// Same sequence as the split event: false for the base defaults, the flow defaults with no
        /// arguments, then the sum templates and groups appended after the base ones.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(false);
            base.LoadActivityFlowParametersDefault();
            EventParameters.AddRange(SumIdeParameters.Parameters(this));
            ParameterGroups.AddRange(SumIdeParameters.Groups());
        }

        /// <summary>
        /// IdNextActivityTrue is not created by SumIdeParameters, so it must already exist from the
        /// base setup; the other two keys match the templates in Parameters.
        /// </summary>
        private void LoadValuesFromJson(SumParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Output"].UpdateValue(parameters.Output);
        }
    }

    /// <summary>
    /// Stateless helper; every call returns new collections, so appending them to one event does
    /// not affect another.
    /// </summary>
    public static class SumIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var collection = new ParameterTemplateCollection();
            // Both templates default to Integer and accept Integer or Decimal variables; apart
            // from name and placeholder they differ only in the boolean before the validation
            // settings, true for VariableName and false for Output.
            List<ParameterTemplate> parameters =
            [
                new ParameterTemplateVariable("VariableName", InputTypes.TextOrVar, null,
                    "Introduzca el nombre de la variable de lista...", null, "Integer",
                    new List<string?> {"Integer", "Decimal"}, parentEvent,
                    null, true, new ParameterValidationParameters(true)),
                new ParameterTemplateVariable("Output", InputTypes.TextOrVar, null,
                    "Introduzca el nombre de la variable de salida...", null, "Integer",
                    new List<string?> {"Integer", "Decimal"}, parentEvent,
                    null, false, new ParameterValidationParameters(true))
            ];

            collection.AddRange(parameters);

            return collection;
        }

        public static ParameterGroupCollection Groups()
        {
            var groups = new ParameterGroupCollection();
            // Leaf keys repeat the template names from Parameters; this group holds the input
            // variable.
            var general = new ParameterGroup("Entry Data", true);

            general.ParameterLeaves.Add(new ParameterGroupLeaf("VariableName", "Variable name",
                "Name of the list variable", true, true));

            // The output variable gets its own group, added after Entry Data.
            var output = new ParameterGroup("Output", true);

            output.ParameterLeaves.Add(new ParameterGroupLeaf("Output", "Output variable name",
                "Name of the output variable", true, true));

            groups.Add(general);
            groups.Add(output);

            return groups;
        }
    }
}
