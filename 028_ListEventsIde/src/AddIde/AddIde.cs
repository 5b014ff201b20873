/*
 * Describes the editor side of a list "Add" event, whose two inputs are a list variable name and
 * an item to store. LoadActivityParametersDefault builds the common, flow and Add-specific
 * parameters and groups, with AddIdeParameters supplying the Add ones.
 * LoadActivityParametersFromJson then writes saved values into those entries by name.
 * GetBaseActivityFromParameters turns the current parameter state back into a BaseActivity.
 */
using EventAuxiliaries;
using CompoundDataModels.Extensions;
using CompoundDataModels.Parameters;
using DataModels;
using System.Collections.Generic;
using System.Linq;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using GlobalVariables;
using Parser;
using ListEvents.Add;

namespace ListEventsIde.AddIde;

public class AddIde : ParentEventIde
{

    /// <summary>
    /// Declared with new, so this hides the base member rather than overriding it: code holding a
    /// ParentEventIde reference reads the base's value, not this one. The third argument is an
    /// inline image data URI.
    /// </summary>
    public new InternalEventParameters _InternalParameters { get; set; } = new("ListAdd", "Add", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPGxpbmUgY2xhc3M9InN0MCIgeDE9IjcuNSIgeTE9IjcuNSIgeDI9IjM0LjgiIHkyPSI3LjUiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxMy40IiB4Mj0iMzQuOCIgeTI9IjEzLjQiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIxOS4zIiB4Mj0iMzQuOCIgeTI9IjE5LjMiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIyNS4xIiB4Mj0iMTcuOSIgeTI9IjI1LjEiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSI3LjUiIHI9IjIiLz4NCjxjaXJjbGUgY2xhc3M9InN0MSIgY3g9IjIiIGN5PSIxOS4zIiByPSIyIi8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMjUuMSIgcj0iMiIvPg0KPGNpcmNsZSBjbGFzcz0ic3QxIiBjeD0iMiIgY3k9IjEzLjYiIHI9IjIiLz4NCjxsaW5lIGNsYXNzPSJzdDAiIHgxPSI3LjUiIHkxPSIzMC45IiB4Mj0iMTgiIHkyPSIzMC45Ii8+DQo8Y2lyY2xlIGNsYXNzPSJzdDEiIGN4PSIyIiBjeT0iMzAuOSIgcj0iMiIvPg0KPGcgaWQ9ImFkZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTcuMTUyIC0wLjAzMykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE2NjEiIGNsYXNzPSJzdDEiIGQ9Ik0xNi43LDI4LjJjMCwwLjgtMC42LDEuMi0xLjIsMS4ybDAsMGgtMy42djQuMWMwLDAuOC0wLjgsMS4yLTEuNCwxLjJzLTEuMi0wLjYtMS4yLTEuMg0KCQl2LTMuOUg1LjhjLTAuOCwwLTEuNC0wLjYtMS40LTEuMmMwLTAuOCwwLjYtMS40LDEuMi0xLjRjMCwwLDAsMCwwLjIsMGgzLjV2LTMuNmMwLTAuOCwwLjgtMS4yLDEuNC0xLjJjMC42LDAsMS4yLDAuNiwxLjIsMS4ydjMuNQ0KCQloMy41QzE2LjMsMjYuOSwxNi43LDI3LjUsMTYuNywyOC4yTDE2LjcsMjguMnoiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
    /// <summary>
    /// Also hides the base member; this event is listed under the "List" collection only.
    /// </summary>
    public new IEnumerable<string> _Collections { get; set; } = new List<string> { "List" };

    public new IEnumerable<string> _Tags { get; set; } = new List<string> { "add" };

    /// <summary>
    /// Method to load all parameters from Json.
    /// </summary>
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        // Maps the raw ActivityParameters JSON into the typed AddParameters before the base class
        // loads its own shared values.
        var customParams = JsonActivityParser.MapJsonToClass<AddParameters>(activity.ActivityParameters);
        base.LoadActivityParametersFromJson(activity, variables, activities);

        // Runs after the base load and writes into EventParameters by key. The entries
        // "IdNextActivityTrue", "VariableName" and "Item" must already exist or the name lookups
        // fail.
        LoadValuesFromJson(customParams);
    }

    /// <summary>
    /// Loads the default parameters and parameter groups.
    /// </summary>
    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        // Base and flow defaults go in first, then the Add-specific templates and groups are
        // appended after them.
        base.LoadActivityParametersDefault(true);
        base.LoadActivityFlowParametersDefault(true, true);
        EventParameters.AddRange(AddIdeParameters.Parameters(this));
        ParameterGroups.AddRange(AddIdeParameters.Groups());
    }

    /// <summary>
    /// Reverses the load: builds a BaseActivity from the internal, event, group, debug and visual
    /// parameters held now.
    /// </summary>
    public BaseActivity GetBaseActivityFromParameters() => ActivitySerializer.GetBaseActivityFromParameters(InternalParameters, EventParameters, ParameterGroups, Debug, VisualParameters);

    //La carga de params siempre es a partir de un parameters por defecto
    private void LoadValuesFromJson(AddParameters parameters)
    {
        // Each saved value overwrites the matching default entry through UpdateValue, so
        // parameters missing from the JSON keep whatever AddParameters produced for them.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        EventParameters["Item"].UpdateValue(parameters.Item);
    }

    private void LoadBaseActivityValuesFromJson(BaseActivity baseActivity)
    {
        // Copies caption, flags and delays from a BaseActivity into same-named entries, then
        // replaces Debug wholesale with its DebugParameters.
        EventParameters["Caption"].UpdateValue(baseActivity.Caption);

        // ContinueOnError is filled from SingleOutput, not from a field of the same name.
        EventParameters["ContinueOnError"].UpdateValue(baseActivity.SingleOutput);

        EventParameters["IsInitial"].UpdateValue(baseActivity.IsInitial);

        EventParameters["DelayBefore"].UpdateValue(baseActivity.DelayBefore);

        EventParameters["DelayAfter"].UpdateValue(baseActivity.DelayAfter);

        Debug = baseActivity.DebugParameters;
    }



}

public static class AddIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();

        // Keeps only the names of registered variable types with AllowsList set. The VariableName
        // template receives them as variableTypes.
        var listTypes = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

        // Two required inputs: VariableName is single text that may itself be a variable, and Item
        // is an evaluable string that can embed variables.
        var EventParameters = new List<ParameterTemplate> {
        new ParameterTemplateVariable(
            "VariableName",
            InputTypes.SingleText,
            tooltip: "Introduzca el nombre de la variable de lista...",
            variableType: "String",
            variableTypes: listTypes ,
            parentEvent: parentEvent,
            canBeVariable: true,
            validationParameters: new ParameterValidationParameters
            (
                isRequired: true

            )
        ),
        new ParameterTemplateEmbeddedVariable(
            "Item",
            InputTypes.EvaluableString,
            placeholder: "Elemento a guardar en la lista...",
            parentEvent: parentEvent,
            validationParameters: new ParameterValidationParameters
            (
               isRequired: true
            )
        )
    };



        parameters.AddRange(EventParameters);


        return parameters;
    }

    /// <summary>
    /// Builds one "Entry Data" group whose leaves reference parameters by key. Those keys must
    /// match the template names created in Parameters.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection groups = [];

        var paramsGroup = new ParameterGroup("Entry Data", true);

        paramsGroup.ParameterLeaves.Add(
            new ParameterGroupLeaf(
                "VariableName",
                "Variable name",
                "Name of the list variable",
                true,
                true));

        paramsGroup.ParameterLeaves.Add(
           new ParameterGroupLeaf(
               "Item",
               "Item name",
               "Name of the item to add",
               true,
               true));

        // The returned collection holds exactly this single group.
        groups.Add(paramsGroup);

        return groups;
    }
}
