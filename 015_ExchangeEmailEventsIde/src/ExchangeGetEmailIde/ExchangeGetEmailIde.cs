/*
 * Serves as the designer-side definition of an event that reads mail from an Exchange account,
 * identified by the internal name "ExchangeGetEmail". LoadActivityParametersDefault builds its
 * editable form by appending the templates, groups and assistant button from
 * ExchangeGetEmailIdeParameters to what the base class supplies. LoadActivityParametersFromJson
 * reopens a saved activity: it maps the stored JSON to ExchangeGetEmailParameters and writes each
 * field into EventParameters by key. GetBaseActivityFromParameters goes the other way and packs
 * the current state back into a BaseActivity. The keys used in LoadValuesFromJson must match the
 * template names created in ExchangeGetEmailIdeParameters.Parameters, so both files change
 * together.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components.Forms;
using DataModels;
using CompoundDataModels.Parameters;
using DataModels.Parameters;
using Parser;
using EventAuxiliaries;
using ExchangeEmailEvents.ExchangeGetEmail;

namespace ExchangeEmailEventsIde.ExchangeGetEmailIde
{
    /// <summary>
    /// Inherits the shared event-designer behaviour from ParentEventIde and adds only the
    /// Exchange-specific metadata, defaults and JSON loading.
    /// </summary>
    public class ExchangeGetEmailIde : ParentEventIde
    {
        /// <summary>
        /// Variables específicas del evento
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters
            (
                name: "ExchangeGetEmail",
                displayName: "[Exchange] Get email",
                icon:
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qxe2ZpbGw6IzJGN0JCRTt9DQoJLnN0MntmaWxsOiNGRkZGRkY7fQ0KCS5zdDN7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyO3N0cm9rZS1saW5lY2FwOnJvdW5kO3N0cm9rZS1saW5lam9pbjpyb3VuZDt9DQoJLnN0NHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLWxpbmVqb2luOnJvdW5kO30NCgkuc3Q1e2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7fQ0KPC9zdHlsZT4NCjxjaXJjbGUgY2xhc3M9InN0MCIgY3g9IjI2LjUiIGN5PSIzNS43IiByPSIxMi4yIi8+DQo8Zz4NCgk8ZyBpZD0ibWljcm9zb2Z0ZXhjaGFuZ2VfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDAgLTAuNTgpIj4NCgkJPHBhdGggY2xhc3M9InN0MSIgZD0iTTM0LjEsMTMuOWMtMC41LTAuNC0xLTAuNy0xLjYtMWMtMC4yLTAuMS0wLjUtMC4zLTAuNy0wLjRsMCwwYzAsMC0wLjEsMC0wLjEsMC4xbC0wLjEsMC4xdjAuMWwyLDEuOWwwLjUsMC41DQoJCQljMC4yLDAuMiwwLjMsMC4zLDAuNSwwLjVsMC4xLDAuMWMwLDAuMSwwLDAuMSwwLDAuMnYxLjNjMCwwLjEtMC4xLDAuMi0wLjIsMC4yaC0xLjhjLTAuMSwwLTAuMiwwLTAuMi0wLjENCgkJCWMtMC4yLTAuMS0wLjMtMC4zLTAuNS0wLjVjLTAuMS0wLjEtMC4xLTAuMS0wLjItMC4xYzAsMC0wLjEsMC0wLjEsMC4xYy0wLjEsMC4yLTAuMywwLjQtMC40LDAuNWMwLDAuMS0wLjEsMC4xLTAuMSwwLjJ2MC4xDQoJCQljMC40LDAuMywwLjgsMC43LDEuMiwxLjFjMC4xLDAuMSwwLjIsMC4yLDAuMywwLjJoM2wwLDBjMC4yLDAsMC4zLTAuMiwwLjMtMC40di0yLjljLTAuMS0wLjMtMC4yLTAuNS0wLjQtMC42DQoJCQlDMzUuMSwxNC43LDM0LjYsMTQuMywzNC4xLDEzLjl6Ii8+DQoJCTxwYXRoIGNsYXNzPSJzdDEiIGQ9Ik0zNi44LDUuOEwzNi44LDUuOEgyOFY1LjVsMCwwYy0wLjIsMC4yLTAuNCwwLjQtMC43LDAuNkMyNy43LDYuOCwyOCw3LjcsMjgsOC41djAuMXYwLjFoMC41DQoJCQljMC4xLDAsMC4yLDAsMC4yLDAuMUMyOC45LDksMjksOS4yLDI5LjIsOS4zYzAuMSwwLjEsMC4xLDAuMSwwLjIsMC4xYzAsMCwwLjEsMCwwLjEtMC4xYzAuMS0wLjIsMC4zLTAuNCwwLjQtMC41DQoJCQljMC0wLjEsMC4xLTAuMSwwLjEtMC4yYzAsMC0wLjEtMC4xLTAuMi0wLjJjLTAuMi0wLjItMC41LTAuNS0wLjgtMC43Yy0wLjEtMC4xLTAuMy0wLjItMC40LTAuM2MtMC4xLDAtMC4xLDAtMC4yLDBIMjhWNi41aDguOA0KCQkJdjEzLjJIMjhWMTloMC4zYzAuMSwwLDAuMiwwLDAuMi0wLjFjMC4xLDAsMC4yLTAuMSwwLjItMC4yYzAuMS0wLjEsMC4yLTAuMiwwLjMtMC40YzAuNC0wLjQsMC43LTAuOSwxLjEtMS40DQoJCQljMC41LTAuNywwLjktMS40LDEuMy0yLjFjMCwwLDAtMC4xLDAuMS0wLjJjMC0wLjEsMC0wLjEtMC4xLTAuMWwtMC4xLTAuMWgtMC4xYy0wLjQsMC40LTIuMSwyLjEtMi40LDIuNQ0KCQkJYy0wLjIsMC4yLTAuMywwLjMtMC41LDAuNWMwLDAtMC4xLDAuMS0wLjIsMC4xcy0wLjEsMC0wLjIsMFYxM2MwLjMsMC4yLDAuOCwwLjUsMS4xLDAuNmMwLjEsMCwwLjEsMC4xLDAuMiwwLjFjMCwwLDAuMSwwLDAuMS0wLjENCgkJCWwwLjEtMC4xdi0wLjFMMjgsMTEuOXYtM2MwLDAuOC0wLjMsMS41LTAuNywyLjJjMC4yLDEuMi0wLjEsMi40LTAuNywzLjRjMC40LDEsMC40LDIuMiwwLjEsMy4zYzAsMC4xLTAuMSwwLjItMC4xLDAuMw0KCQkJYzAuMSwwLjQsMC4yLDAuOSwwLjMsMS4zYzAuNCwwLjMsMC44LDAuNiwxLjEsMWg4LjhjMC40LDAsMC43LTAuMywwLjctMC43VjYuNUMzNy41LDYuMSwzNy4yLDUuOCwzNi44LDUuOHoiLz4NCgkJPHBhdGggY2xhc3M9InN0MSIgZD0iTTI5LjUsMTEuNWMwLDAsMCwwLjEsMC4xLDAuMWwwLDBsMC4xLDAuMWgwLjFsMS45LTJsMC41LTAuNWMwLjItMC4yLDAuMy0wLjMsMC41LTAuNQ0KCQkJYzAuMS0wLjEsMC4yLTAuMSwwLjMtMC4xaDEuNGMwLjEsMCwwLjIsMC4xLDAuMiwwLjJ2MS44YzAsMC4xLDAsMC4yLTAuMSwwLjJjLTAuMSwwLjItMC4zLDAuMy0wLjUsMC41Yy0wLjEsMC4xLTAuMSwwLjEtMC4xLDAuMg0KCQkJYzAsMCwwLDAuMSwwLjEsMC4xYzAuMiwwLjEsMC40LDAuMywwLjUsMC40YzAuMSwwLjEsMC4yLDAuMSwwLjMsMC4xYzAuMi0wLjIsMC40LTAuNCwwLjUtMC42YzAuMi0wLjIsMC40LTAuNCwwLjUtMC42DQoJCQljMC4xLTAuMSwwLjItMC4yLDAuMi0wLjN2LTNjMCwwLDAsMCwwLTAuMWMwLTAuMi0wLjItMC4zLTAuNC0wLjNoLTIuOWMtMC4yLDAtMC4zLDAuMS0wLjQsMC4yYy0wLjIsMC4xLTAuMywwLjMtMC40LDAuNA0KCQkJYy0wLjQsMC40LTAuNywwLjktMSwxLjNjLTAuMywwLjUtMC42LDAuOS0wLjksMS40Yy0wLjEsMC4yLTAuMywwLjUtMC40LDAuN0MyOS42LDExLjQsMjkuNSwxMS41LDI5LjUsMTEuNXoiLz4NCgk8L2c+DQoJPHJlY3QgeD0iMTUuNyIgeT0iNC44IiBjbGFzcz0ic3QxIiB3aWR0aD0iMTIuNSIgaGVpZ2h0PSIxNS42Ii8+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0yNC40LDE2LjVoLTQuOHYtOGg0LjZWMTBoLTIuOHYxLjhIMjR2MS41aC0yLjZ2MS44aDNWMTYuNXoiLz4NCgk8L2c+DQo8L2c+DQo8Zz4NCgk8bGluZSBjbGFzcz0ic3QzIiB4MT0iMjYuNiIgeTE9IjI4LjkiIHgyPSIyNi42IiB5Mj0iNDEuNCIvPg0KCTxnPg0KCQk8cG9seWxpbmUgY2xhc3M9InN0MyIgcG9pbnRzPSIzMS4zLDI4LjkgMzEuMywzMy44IDI2LjYsMzYuOSAyMS45LDMzLjggMjEuOSwyOC45IAkJIi8+DQoJPC9nPg0KCTxwb2x5Z29uIGNsYXNzPSJzdDQiIHBvaW50cz0iMzAuMiw0MS4zIDIzLDQxLjMgMjYuNiw0NC41IAkiLz4NCjwvZz4NCjxnIGlkPSJfeDMxXzhfUmVhZCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTkuNzg5IC01LjIzKSI+DQoJPGcgaWQ9IkdydXBvXzE2NiIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTAuMjk5IDUuODgzKSI+DQoJCTxwYXRoIGNsYXNzPSJzdDUiIGQ9Ik00NiwxMi43Yy0wLjQtMC4yLTAuOS0wLjEtMS4xLDAuMmMtMC4yLDAuNC0wLjEsMC45LDAuMSwxLjFsNC4zLDMuOWwtMy43LDIuOWMwLTIuNC0wLjEtMTIuMy0wLjEtMTYuNw0KCQkJYzAtMi4yLTEuOS00LjEtNC4xLTQuMUMyLjcsMCwyOS43LDAsMTAsMC4xQzguMSwwLDYuMiwxLjgsNi4yLDQuMWMwLDAuMSwwLjEsMTMuMiwwLjEsMTYuN0MzLjksMTksMy45LDE5LDIuNSwxNy45bDQuMi0zLjQNCgkJCWMwLjQtMC4yLDAuNS0wLjcsMC4xLTEuMWMtMC4yLTAuNC0wLjctMC41LTEuMS0wLjFjLTEuMSwwLjktMy42LDMuMi00LjgsNGMtMC4yLDAuMS0wLjUsMC41LTAuNCwwLjl2MjdjMCwzLjcsMyw2LjcsNi43LDYuN2gzNy42DQoJCQljMy43LDAsNi43LTMsNi43LTYuN2MwLTAuMSwwLTI3LjksMC0yNy42QzUxLjQsMTcuMyw0OC44LDE0LjcsNDYsMTIuN3ogTTUwLjIsNDUuMmMwLDIuOS0yLjYsNS4xLTUuNCw1LjJINy4yDQoJCQlDNC40LDUwLjQsMiw0OCwyLDQ1LjJWMTkuNmMwLjEsMCw2LjQsNC44LDEyLjQsOS4zYzAuMS0wLjUsMC40LTEuMSwwLjctMS41QzExLjEsMjQuMyw5LDIyLjgsOCwyMkM3LjksOS4xLDcuOCw0LjMsNy44LDQuMQ0KCQkJYzAtMS40LDEuMS0yLjUsMi41LTIuNWMzLjYsMCwzMS41LTAuMSwzMS40LTAuMWMxLjQsMCwyLjUsMS4xLDIuNSwyLjVjMCw1LjMsMC4xLDE2LjMsMC4xLDE3LjljLTMsMi4zLTUuMyw0LTcuMSw1LjQNCgkJCWMwLjMsMC41LDAuNSwxLjEsMC42LDEuNmMzLjItMi40LDcuMi01LjUsMTIuNC05LjRMNTAuMiw0NS4yTDUwLjIsNDUuMnoiLz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==",
                packageName: "BasicPackage",
                type: "Event"
                );
        /// <summary>
        /// Runs when an existing activity is opened: the base class loads first, then the typed
        /// values from the activity's JSON are written over the matching parameters.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);

            // Turns the raw ActivityParameters JSON into the strongly typed
            // ExchangeGetEmailParameters, so LoadValuesFromJson can read each field by property
            // instead of by string.
            ExchangeGetEmailParameters p = Parser.JsonActivityParser.MapJsonToClass<ExchangeGetEmailParameters>(activity.ActivityParameters);

            LoadValuesFromJson(p);

        }

        /// <summary>
        /// Builds a fresh parameter set for a new activity: base defaults and flow parameters
        /// first, then this event's own templates and groups are appended, and the assistant
        /// renderer is attached.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);

            // Passes this instance as the parent event, so each template built in
            // ExchangeGetEmailIdeParameters.Parameters is bound to this activity.
            EventParameters.AddRange(ExchangeGetEmailIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ExchangeGetEmailIdeParameters.Groups());
            // Stores a RenderFragment that renders ExchangeGetEmailAssistant, the component opened
            // for advanced editing of this event.
            base.AdvancedEditButton = ExchangeGetEmailIdeParameters.AdvancedEditButton();
        }

        /// <summary>
        /// Category names under which the event is listed; the property is declared nullable,
        /// though it starts with two entries.
        /// </summary>
        public IEnumerable<string>? _Collections { get; set; } = new List<string> { "Mail management", "Exchange Email" };


        /// <summary>
        /// Search keywords for finding the event, including joined spellings such as "getemail" so
        /// that searches with and without spaces both match.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } =
            new List<string>
            {
                "e-mail", "get", "read",
                "exchangegetemail", "getemail", "getmail",
                "exchange", "mail", "email"
            };

        /// <summary>
        /// Serializes the current internal, event, group, debug and visual parameters through
        /// ActivitySerializer; this is the counterpart of LoadActivityParametersFromJson.
        /// </summary>
        public BaseActivity GetBaseActivityFromParameters()
        {
            return ActivitySerializer.GetBaseActivityFromParameters(
                    internalParameters: this.InternalParameters,
                    eventParameters: this.EventParameters,
                    parameterGroups: this.ParameterGroups,
                    debug: this.Debug,
                    visualParameters: this.VisualParameters
                    );
        }

        /// <summary>
        /// Carga los valores Json del evento en los parámetros
        /// </summary>
        /// <param name="parameters">Parámetros que se cargan</param>
        private void LoadValuesFromJson(ExchangeGetEmailParameters parameters)
        {
            // IdNextActivityTrue is not created by ExchangeGetEmailIdeParameters.Parameters, so
            // this line depends on the parameter set supplied by the base class holding that key.
            // All credential fields, the account variable and the search settings are copied
            // regardless of which entry mode the saved activity used.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["User"].UpdateValue(parameters.User);
            EventParameters["Password"].UpdateValue(parameters.Password);
            EventParameters["SecurePassword"].UpdateValue(parameters.SecurePassword);
            EventParameters["Domain"].UpdateValue(parameters.Domain);
            EventParameters["Url"].UpdateValue(parameters.Url);
            EventParameters["AccountVariableName"].UpdateValue(parameters.AccountVariableName);
            EventParameters["NumberOfMessages"].UpdateValue(parameters.NumberOfMessages);
            EventParameters["Filters"].UpdateValue(parameters.Filters);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
        }
    }
}
