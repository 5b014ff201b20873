/*
 * Describes the IDE side of a regex replace activity: its editable parameters, how they are
 * grouped in the property panel, and the component behind its advanced edit button.
 * RegexReplaceIde either builds a fresh parameter set from RegexReplaceIdeParameters, or parses an
 * existing activity's stored JSON into RegexReplaceParameters and copies each field into the entry
 * of the same name. Parameters are looked up by name strings throughout, so the templates, the
 * group leaves and the JSON loader must all use the same spelling for a value to round-trip.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using IDELibrary.Shared.Modal;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using RegexEvents;
using RegexEvents.RegexReplace;
using RegexEventsIde.RegexBuilderAssistant;
using System;
using System.Collections.Generic;
using Translator;

namespace RegexEventsIde.RegexReplaceIde;

public class RegexReplaceIde : ParentEventIde
{
    #region Life Cycle
    public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
    {
        base.LoadActivityParametersFromJson(activity, variables, activities);
        // The activity's ActivityParameters JSON is mapped onto RegexReplaceParameters, whose
        // fields LoadValuesFromJson then copies one by one.
        RegexReplaceParameters parameters = Parser.JsonActivityParser.MapJsonToClass<RegexReplaceParameters>(activity.ActivityParameters);
        LoadValuesFromJson(parameters);
    }

    public override void LoadActivityParametersDefault(bool dualOut = true)
    {
        base.LoadActivityParametersDefault(true);
        // The regex-specific templates are appended after the base and flow setup rather than
        // replacing what those calls created.
        LoadActivityFlowParametersDefault(true, true);
        EventParameters.AddRange(RegexReplaceIdeParameters.Parameters(this));
        ParameterGroups.AddRange(RegexReplaceIdeParameters.Groups());
        AdvancedEditButton = RegexReplaceIdeParameters.AdvancedEditButton();
    }

    private void LoadValuesFromJson(RegexReplaceParameters parameters)
    {
        // Every indexer lookup here needs an entry with that exact name already present in
        // EventParameters. IdNextActivityTrue and IdNextActivityFalse are not among the templates
        // built in RegexReplaceIdeParameters.
        EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
        EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
        EventParameters["RegularExpression"].UpdateValue(parameters.RegularExpression);
        EventParameters["Text"].UpdateValue(parameters.Text);
        EventParameters["Replacement"].UpdateValue(parameters.Replacement);
        // Converted with ToString so the value can be compared against the combobox's string
        // items, such as "REPLACE_ALL".
        EventParameters["Replace_Option"].UpdateValue(parameters.Replace_Option.ToString());
        EventParameters["Patterns"].UpdateValue(parameters.Patterns);
        EventParameters["OutputVariable"].UpdateValue(parameters.OutputVariable);
        EventParameters["StartOfString"].UpdateValue(parameters.StartOfString);
        EventParameters["EndOfString"].UpdateValue(parameters.EndOfString);
        EventParameters["IgnoreCase"].UpdateValue(parameters.IgnoreCase);
    }
    #endregion Life Cycle

    #region Ide Parameters
    /// <summary>
    /// Passes two identifying strings, an inline image data URI, and two grouping strings to
    /// InternalEventParameters.
    /// </summary>
    public InternalEventParameters _InternalParameters { get; set; } =
        new InternalEventParameters(
            "RegexReplace",
            "[Regex] Replace",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDM2IDM2IiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCAzNiAzNjsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1saW5lam9pbjpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MntmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjAuNzU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qze2ZpbGw6IzMyNEE1RTt9DQo8L3N0eWxlPg0KPHBhdGggY2xhc3M9InN0MCIgZD0iTTI5LDM4LjYiLz4NCjxnIGlkPSJzZWFyY2giIHRyYW5zZm9ybT0idHJhbnNsYXRlKC0yLjk0NiAtMi45NDYpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xNDcwIiBjbGFzcz0ic3QxIiBkPSJNMzUuNSwzNC40bC04LjctOC43YzQuNC01LjQsMy44LTEzLjUtMS41LTE3LjlTMTEuOSw0LDcuNCw5LjRTMy42LDIyLjgsOSwyNy4zDQoJCWM0LjYsMy44LDExLjUsMy44LDE2LjEsMGw4LjcsOC43TDM1LjUsMzQuNHoiLz4NCjwvZz4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QyIiBkPSJNMTAuMywxMGwxLjIsMS41bC0wLjcsMC4yTDEwLDEwLjJsLTEsMS41bC0wLjUtMC4zTDkuNiwxMEw3LjksOS43TDguMSw5bDEuNSwwLjVWNy44aDAuN2wtMC4yLDEuN0wxMS43LDkNCgkJCWwwLjIsMC43TDEwLjMsMTB6Ii8+DQoJPC9nPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QzIiBkPSJNNy4yLDE0LjVjLTAuMiwwLTAuMywwLTAuNS0wLjJjMC0wLjItMC4yLTAuMy0wLjItMC41czAtMC4zLDAuMi0wLjVjMC4yLTAuMiwwLjMtMC4yLDAuNS0wLjINCgkJCWMwLjIsMCwwLjIsMCwwLjMsMGMwLDAsMC4yLDAsMC4yLDAuMmMwLDAuMiwwLjIsMC4yLDAuMiwwLjNjMCwwLDAsMC4yLDAsMC4zYzAsMCwwLDAsMCwwLjJsLTAuMiwwLjJsLTAuMiwwLjINCgkJCUM3LjQsMTQuNSw3LjQsMTQuNSw3LjIsMTQuNXoiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0iY2hlY2siIHRyYW5zZm9ybT0idHJhbnNsYXRlKC01LjQwMSAtOC4wMTMpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18yMDA0IiBjbGFzcz0ic3QzIiBkPSJNMjguNiwxOS42bC0yLjgtMC43Yy0wLjItMC4yLTAuNS0wLjItMC43LDBsLTYuOSw2LjlsLTIuNC0yLjRjLTAuMi0wLjItMC41LTAuMi0wLjcsMA0KCQlsLTEuNywxLjRjLTAuMiwwLjItMC4yLDAuNSwwLDAuN2w0LjYsNC42bDAuMiwwLjJsMCwwbDAsMGMwLjIsMCwwLjIsMCwwLjItMC4ybDEwLTEwQzI4LjgsMjAuMSwyOC44LDE5LjcsMjguNiwxOS42TDI4LjYsMTkuNnoiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event");

    /// <summary>
    /// Lists the single collection, "Regex", that this activity is placed under.
    /// </summary>
    public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Regex" };

    /// <summary>
    /// Free-text search terms for the activity.
    /// </summary>
    public IEnumerable<string> _Tags { get; set; } = new List<string>() { "replace", "regular", "expression", "regularexpression", "regular" };

    /// <summary>
    /// Parameterless; all state comes from the property initializers and the Load methods.
    /// </summary>
    public RegexReplaceIde() { }
    #endregion Ide Parameters
}

/// <summary>
/// Static factories for this activity's parameter templates, panel groups and advanced editor,
/// called from LoadActivityParametersDefault.
/// </summary>
public class RegexReplaceIdeParameters
{
    /// <summary>
    /// Builds a new collection on each call, so every activity instance gets its own template
    /// objects. Text and Replacement are embedded-variable inputs bound to parentEvent, and
    /// OutputVariable only offers String variables.
    /// </summary>
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        // RegularExpression, Text, Patterns and OutputVariable are built with
        // ParameterValidationParameters(true), while Replacement uses the no-argument form.
        // Replace_Option defaults to REPLACE_ALL out of three choices, and all three toggles
        // default to false.
        ParameterTemplateCollection p =
        new()
        {
            new ParameterTemplate(
                name: "RegularExpression",
                inputType: InputTypes.TextBox,
                placeholder: "Regular expression to replace in the text",
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplateEmbeddedVariable(
                name: "Text",
                inputType: InputTypes.EmbeddedVariable,
                placeholder: "Text",
                parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplateEmbeddedVariable(
                name: "Replacement",
                inputType: InputTypes.EmbeddedVariable,
                placeholder: "Replacement",
                parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters()),
            new ParameterTemplate(
                name: "Patterns",
                inputType: InputTypes.RegexConstructor,
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplate(
                name: "Replace_Option",
                inputType: InputTypes.Combobox,
                defaultValue: "REPLACE_ALL",
                dropDownItem: new DropDownItem(new List<string>() { "REPLACE_ALL", "REPLACE_FIRST", "REPLACE_LAST" })),
            new ParameterTemplateVariable(
                name: "OutputVariable",
                inputType: InputTypes.Combobox, null,
                placeholder: "Indique el nombre de la variable a la que asignar valor",
                tooltip: "variable",
                variableType: "String",
                variableTypes: new List<string>() { "String" },
                parentEvent: parentEvent,
                validationParameters: new ParameterValidationParameters(true)),
            new ParameterTemplate(
                name: "StartOfString",
                inputType: InputTypes.Toggle,
                defaultValue: false),
            new ParameterTemplate(
                name: "EndOfString",
                inputType: InputTypes.Toggle,
                defaultValue: false),
            new ParameterTemplate(
                name: "IgnoreCase",
                inputType: InputTypes.Toggle,
                defaultValue: false),
        };

        // The returned names are exactly the ones LoadValuesFromJson and Groups refer to.
        return p;
    }

    /// <summary>
    /// Builds one group, "In", with a leaf for each of the nine templates: name, label, tooltip and
    /// two flags.
    /// </summary>
    public static ParameterGroupCollection Groups()
    {
        ParameterGroupCollection p = new();
        ParameterGroup In = new("In", true);

        In.ParameterLeaves.Add(new ParameterGroupLeaf("RegularExpression", "Regular expression", "Regular expression to replace in the text", true, false));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("Text", "Text", "Text", true, true));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("Replacement", "Replacement", "Replacement", true, true));
        // Patterns and, below, the three toggles get empty label and tooltip with both flags
        // false, unlike the five labelled leaves. These are the values the builder assistant
        // edits.
        In.ParameterLeaves.Add(new ParameterGroupLeaf("Patterns", "", "", false, false));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("Replace_Option", "Replace option", "Replace option", true, true));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("OutputVariable", "Output variable", "Output variable", true, true));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("StartOfString", "", "", false, false));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("EndOfString", "", "", false, false));
        In.ParameterLeaves.Add(new ParameterGroupLeaf("IgnoreCase", "", "", false, false));

        p.Add(In);
        return p;
    }

    /// <summary>
    /// Returns a fragment rather than a component instance, so a new RegexReplaceAssistant is
    /// rendered wherever and whenever the IDE places the button.
    /// </summary>
    public static RenderFragment AdvancedEditButton() => builder =>
    {
        // Opened with no parameters set; sequence number 0 is enough because the fragment emits a
        // single component.
        builder.OpenComponent(0, typeof(RegexReplaceAssistant));
        builder.CloseComponent();
    };
}
