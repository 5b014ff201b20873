/*
 * Defines the IDE-side setup for an activity that reads one email variable and stores chosen parts
 * of it in separate variables. LoadActivityParametersDefault builds the editable parameter set by
 * running the base and flow defaults, then appending the templates and groups from
 * ExchangeExtractFromMailIdeParameters. LoadActivityParametersFromJson restores a saved activity:
 * it maps the activity's JSON onto ExchangeExtractFromMailParameters and copies each field into
 * EventParameters by string key. The keys written in LoadValuesFromJson, the template names in
 * Parameters() and the leaf names in Groups() are the same strings, so renaming one means renaming
 * it in every place.
 */
using DataModels;
using DataModels.Parameters;
using Parser;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using ExchangeEmailEvents.ExchangeExtractFromMail;
using EventAuxiliaries;

namespace ExchangeEmailEventsIde.ExchangeExtractFromMailIde
{
    /// <summary>
    /// Plugin that extract different parts from an email.
    /// </summary>
    public class ExchangeExtractFromMailIde : ParentEventIde
    {
        /// <summary>
        /// Restores a stored activity in three steps: base loading, JSON mapping, then copying each
        /// mapped field into its matching entry in EventParameters.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The base loader runs first. The key lookups in LoadValuesFromJson then assume
            // EventParameters already holds every key they write.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // The result is nullable. The null-forgiving operator on the next line only removes
            // the compiler warning, so a null mapping result throws at the first property read
            // inside LoadValuesFromJson.
            ExchangeExtractFromMailParameters? parameters = JsonActivityParser.MapJsonToClass<ExchangeExtractFromMailParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters!);
        }

        /// <summary>
        /// Builds the parameter set for a new activity in a fixed order: base defaults, flow
        /// parameters, this activity's templates, then its display groups. The dualOut argument is
        /// not used in this body.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault();
            // The flow defaults are set up before the activity-specific templates are appended, so
            // the templates come after them in EventParameters.
            LoadActivityFlowParametersDefault();
            // Passing this links each variable template to the current activity instance, which is
            // the parentEvent argument of ParameterTemplateVariable.
            EventParameters.AddRange(ExchangeExtractFromMailIdeParameters.Parameters(this));
            // Groups only refer to parameters by name. Each leaf name must match a template added
            // on the line above.
            ParameterGroups.AddRange(ExchangeExtractFromMailIdeParameters.Groups());
        }

        /// <summary>
        /// Method that load the parameters from json format in the IDE
        /// </summary>
        private void LoadValuesFromJson(ExchangeExtractFromMailParameters parameters)
        {
            // The two branch targets are copied first. Their keys are not among the templates
            // built in ExchangeExtractFromMailIdeParameters, so they have to be present in
            // EventParameters from the earlier setup, or this indexer lookup fails.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            // The input mail variable name. Parameters() marks it as required.
            EventParameters["MailVariable"].UpdateValue(parameters.MailVariable);
            // The seven output names from SubjectVariable to BodyVariable are all optional.
            // Whichever ones the saved JSON left unset are copied in the same way.
            EventParameters["SubjectVariable"].UpdateValue(parameters.SubjectVariable);
            EventParameters["FromVariable"].UpdateValue(parameters.FromVariable);
            EventParameters["ToVariable"].UpdateValue(parameters.ToVariable);
            EventParameters["CCVariable"].UpdateValue(parameters.CCVariable);
            EventParameters["BCCVariable"].UpdateValue(parameters.BCCVariable);
            EventParameters["AttachmentName"].UpdateValue(parameters.AttachmentName);
            EventParameters["BodyVariable"].UpdateValue(parameters.BodyVariable);
            // FlagHTML is the only non-variable value. Its template is a Bool with a default of
            // false, and that default is replaced here by the saved value.
            EventParameters["FlagHTML"].UpdateValue(parameters.FlagHTML);
        }

        /// <summary>
        /// Description of the flow
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new("ExchangeExtractFromMail", "[Exchange] Extract parts from an email", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6Mi41O30NCgkuc3Qxe2ZpbGw6bm9uZTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MjtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MntmaWxsOiMyRjdCQkU7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO30NCgkuc3Q0e2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC43NTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbGluZWpvaW46cm91bmQ7fQ0KPC9zdHlsZT4NCjxjaXJjbGUgY2xhc3M9InN0MCIgY3g9IjI2LjUiIGN5PSIzNS43IiByPSIxMi4yIi8+DQo8ZyBpZD0iR3J1cG9fMjgzNiIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMTA0LjUgNDQ4Ni41KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ2MSIgY2xhc3M9InN0MSIgZD0iTS03MS44LTQ0NDguNXYzLjloLTMuOSIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0NjIiIGNsYXNzPSJzdDEiIGQ9Ik0tNzIuMy00NDQ1LjFsLTQuMS00LjEiLz4NCgk8cGF0aCBpZD0iVHJhemFkb18xNDYzIiBjbGFzcz0ic3QxIiBkPSJNLTg0LjItNDQ1My4xdi0zLjloMy45Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ2NCIgY2xhc3M9InN0MSIgZD0iTS04My45LTQ0NTYuNWw0LjEsNC4xIi8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ2NSIgY2xhc3M9InN0MSIgZD0iTS03NS43LTQ0NTYuOWgzLjl2My45Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ2NiIgY2xhc3M9InN0MSIgZD0iTS03Mi4zLTQ0NTYuNWwtNC4xLDQuMSIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE0NjciIGNsYXNzPSJzdDEiIGQ9Ik0tODAuMy00NDQ0LjZoLTMuOXYtMy45Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTQ2OCIgY2xhc3M9InN0MSIgZD0iTS04My45LTQ0NDQuOGw0LjEtNC4xIi8+DQo8L2c+DQo8Zz4NCgk8ZyBpZD0ibWljcm9zb2Z0ZXhjaGFuZ2VfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDAgLTAuNTgpIj4NCgkJPHBhdGggY2xhc3M9InN0MiIgZD0iTTM0LjEsMTMuOWMtMC41LTAuNC0xLTAuNy0xLjYtMWMtMC4yLTAuMS0wLjUtMC4zLTAuNy0wLjRsMCwwYzAsMC0wLjEsMC0wLjEsMC4xbC0wLjEsMC4xdjAuMWwyLDEuOWwwLjUsMC41DQoJCQljMC4yLDAuMiwwLjMsMC4zLDAuNSwwLjVsMC4xLDAuMWMwLDAuMSwwLDAuMSwwLDAuMnYxLjNjMCwwLjEtMC4xLDAuMi0wLjIsMC4yaC0xLjhjLTAuMSwwLTAuMiwwLTAuMi0wLjENCgkJCWMtMC4yLTAuMS0wLjMtMC4zLTAuNS0wLjVjLTAuMS0wLjEtMC4xLTAuMS0wLjItMC4xYzAsMC0wLjEsMC0wLjEsMC4xYy0wLjEsMC4yLTAuMywwLjQtMC40LDAuNWMwLDAuMS0wLjEsMC4xLTAuMSwwLjJ2MC4xDQoJCQljMC40LDAuMywwLjgsMC43LDEuMiwxLjFjMC4xLDAuMSwwLjIsMC4yLDAuMywwLjJoM2wwLDBjMC4yLDAsMC4zLTAuMiwwLjMtMC40di0yLjljLTAuMS0wLjMtMC4yLTAuNS0wLjQtMC42DQoJCQlDMzUuMSwxNC43LDM0LjYsMTQuMywzNC4xLDEzLjl6Ii8+DQoJCTxwYXRoIGNsYXNzPSJzdDIiIGQ9Ik0zNi44LDUuOEwzNi44LDUuOEgyOFY1LjVsMCwwYy0wLjIsMC4yLTAuNCwwLjQtMC43LDAuNkMyNy43LDYuOCwyOCw3LjcsMjgsOC41djAuMXYwLjFoMC41DQoJCQljMC4xLDAsMC4yLDAsMC4yLDAuMUMyOC45LDksMjksOS4yLDI5LjIsOS4zYzAuMSwwLjEsMC4xLDAuMSwwLjIsMC4xYzAsMCwwLjEsMCwwLjEtMC4xYzAuMS0wLjIsMC4zLTAuNCwwLjQtMC41DQoJCQljMC0wLjEsMC4xLTAuMSwwLjEtMC4yYzAsMC0wLjEtMC4xLTAuMi0wLjJjLTAuMi0wLjItMC41LTAuNS0wLjgtMC43Yy0wLjEtMC4xLTAuMy0wLjItMC40LTAuM2MtMC4xLDAtMC4xLDAtMC4yLDBIMjhWNi41aDguOA0KCQkJdjEzLjJIMjhWMTloMC4zYzAuMSwwLDAuMiwwLDAuMi0wLjFjMC4xLDAsMC4yLTAuMSwwLjItMC4yYzAuMS0wLjEsMC4yLTAuMiwwLjMtMC40YzAuNC0wLjQsMC43LTAuOSwxLjEtMS40DQoJCQljMC41LTAuNywwLjktMS40LDEuMy0yLjFjMCwwLDAtMC4xLDAuMS0wLjJjMC0wLjEsMC0wLjEtMC4xLTAuMWwtMC4xLTAuMWgtMC4xYy0wLjQsMC40LTIuMSwyLjEtMi40LDIuNQ0KCQkJYy0wLjIsMC4yLTAuMywwLjMtMC41LDAuNWMwLDAtMC4xLDAuMS0wLjIsMC4xcy0wLjEsMC0wLjIsMFYxM2MwLjMsMC4yLDAuOCwwLjUsMS4xLDAuNmMwLjEsMCwwLjEsMC4xLDAuMiwwLjFjMCwwLDAuMSwwLDAuMS0wLjENCgkJCWwwLjEtMC4xdi0wLjFMMjgsMTEuOXYtM2MwLDAuOC0wLjMsMS41LTAuNywyLjJjMC4yLDEuMi0wLjEsMi40LTAuNywzLjRjMC40LDEsMC40LDIuMiwwLjEsMy4zYzAsMC4xLTAuMSwwLjItMC4xLDAuMw0KCQkJYzAuMSwwLjQsMC4yLDAuOSwwLjMsMS4zYzAuNCwwLjMsMC44LDAuNiwxLjEsMWg4LjhjMC40LDAsMC43LTAuMywwLjctMC43VjYuNUMzNy41LDYuMSwzNy4yLDUuOCwzNi44LDUuOHoiLz4NCgkJPHBhdGggY2xhc3M9InN0MiIgZD0iTTI5LjUsMTEuNWMwLDAsMCwwLjEsMC4xLDAuMWwwLDBsMC4xLDAuMWgwLjFsMS45LTJsMC41LTAuNWMwLjItMC4yLDAuMy0wLjMsMC41LTAuNQ0KCQkJYzAuMS0wLjEsMC4yLTAuMSwwLjMtMC4xaDEuNGMwLjEsMCwwLjIsMC4xLDAuMiwwLjJ2MS44YzAsMC4xLDAsMC4yLTAuMSwwLjJjLTAuMSwwLjItMC4zLDAuMy0wLjUsMC41Yy0wLjEsMC4xLTAuMSwwLjEtMC4xLDAuMg0KCQkJYzAsMCwwLDAuMSwwLjEsMC4xYzAuMiwwLjEsMC40LDAuMywwLjUsMC40YzAuMSwwLjEsMC4yLDAuMSwwLjMsMC4xYzAuMi0wLjIsMC40LTAuNCwwLjUtMC42YzAuMi0wLjIsMC40LTAuNCwwLjUtMC42DQoJCQljMC4xLTAuMSwwLjItMC4yLDAuMi0wLjN2LTNjMCwwLDAsMCwwLTAuMWMwLTAuMi0wLjItMC4zLTAuNC0wLjNoLTIuOWMtMC4yLDAtMC4zLDAuMS0wLjQsMC4yYy0wLjIsMC4xLTAuMywwLjMtMC40LDAuNA0KCQkJYy0wLjQsMC40LTAuNywwLjktMSwxLjNjLTAuMywwLjUtMC42LDAuOS0wLjksMS40Yy0wLjEsMC4yLTAuMywwLjUtMC40LDAuN0MyOS42LDExLjQsMjkuNSwxMS41LDI5LjUsMTEuNXoiLz4NCgk8L2c+DQoJPHJlY3QgeD0iMTUuNyIgeT0iNC44IiBjbGFzcz0ic3QyIiB3aWR0aD0iMTIuNSIgaGVpZ2h0PSIxNS42Ii8+DQoJPGc+DQoJCTxwYXRoIGNsYXNzPSJzdDMiIGQ9Ik0yNC40LDE2LjVoLTQuOHYtOGg0LjZWMTBoLTIuOHYxLjhIMjR2MS41aC0yLjZ2MS44aDNWMTYuNXoiLz4NCgk8L2c+DQo8L2c+DQo8ZyBpZD0iX3gzMV84X1JlYWQiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC05Ljc4OSAtNS4yMykiPg0KCTxnIGlkPSJHcnVwb18xNjYiIHRyYW5zZm9ybT0idHJhbnNsYXRlKDEwLjI5OSA1Ljg4MykiPg0KCQk8cGF0aCBjbGFzcz0ic3Q0IiBkPSJNNDYsMTIuN2MtMC40LTAuMi0wLjktMC4xLTEuMSwwLjJjLTAuMiwwLjQtMC4xLDAuOSwwLjEsMS4xbDQuMywzLjlsLTMuNywyLjljMC0yLjQtMC4xLTEyLjMtMC4xLTE2LjcNCgkJCWMwLTIuMi0xLjktNC4xLTQuMS00LjFDMi43LDAsMjkuNywwLDEwLDAuMUM4LjEsMCw2LjIsMS44LDYuMiw0LjFjMCwwLjEsMC4xLDEzLjIsMC4xLDE2LjdDMy45LDE5LDMuOSwxOSwyLjUsMTcuOWw0LjItMy40DQoJCQljMC40LTAuMiwwLjUtMC43LDAuMS0xLjFjLTAuMi0wLjQtMC43LTAuNS0xLjEtMC4xYy0xLjEsMC45LTMuNiwzLjItNC44LDRjLTAuMiwwLjEtMC41LDAuNS0wLjQsMC45djI3YzAsMy43LDMsNi43LDYuNyw2LjdoMzcuNg0KCQkJYzMuNywwLDYuNy0zLDYuNy02LjdjMC0wLjEsMC0yNy45LDAtMjcuNkM1MS40LDE3LjMsNDguOCwxNC43LDQ2LDEyLjd6IE01MC4yLDQ1LjJjMCwyLjktMi42LDUuMS01LjQsNS4ySDcuMg0KCQkJQzQuNCw1MC40LDIsNDgsMiw0NS4yVjE5LjZjMC4xLDAsNi40LDQuOCwxMi40LDkuM2MwLjEtMC41LDAuNC0xLjEsMC43LTEuNUMxMS4xLDI0LjMsOSwyMi44LDgsMjJDNy45LDkuMSw3LjgsNC4zLDcuOCw0LjENCgkJCWMwLTEuNCwxLjEtMi41LDIuNS0yLjVjMy42LDAsMzEuNS0wLjEsMzEuNC0wLjFjMS40LDAsMi41LDEuMSwyLjUsMi41YzAsNS4zLDAuMSwxNi4zLDAuMSwxNy45Yy0zLDIuMy01LjMsNC03LjEsNS40DQoJCQljMC4zLDAuNSwwLjUsMS4xLDAuNiwxLjZjMy4yLTIuNCw3LjItNS41LDEyLjQtOS40TDUwLjIsNDUuMkw1MC4yLDQ1LjJ6Ii8+DQoJPC9nPg0KPC9nPg0KPC9zdmc+DQo=", "BasicPackage", "Event");

        /// <summary>
        /// Collections and tags are fixed lists set when the object is created. Tags are kept as
        /// written, including the repeated "mail" and the two spellings "Exchange" and "exchange".
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>() { "Mail management", "Exchange Email"};
        public IEnumerable<string> _Tags { get; set; } = new List<string>() { "Exchange", "extract", "Communication", "mail", "exchange", "mail", "email" };
    }

    /// <summary>
    /// Stateless static factory for this activity's parameter templates and their grouping. A new
    /// collection is built on every call, so callers can append the result without sharing state.
    /// </summary>
    public class ExchangeExtractFromMailIdeParameters
    {
        /// <summary>
        /// Builds nine templates. One is the required Mail-typed input, seven are optional
        /// String-typed output variables, and the last is a boolean flag. Each output names the
        /// other six outputs as siblings, so adding an eighth output means adding its name to all
        /// seven sibling lists. Example: a new "DateVariable" would need its own list of seven
        /// siblings and an entry in each existing list.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();
            // Order matters only for how the entries are appended. Names here are the keys that
            // LoadValuesFromJson and Groups() look up.
            var components = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable("MailVariable", InputTypes.Input, defaultValue: null, "Indique nombre de la variable de Email", "Mail", parentEvent, null, false, new ParameterValidationParameters(isRequired:true)),
                new ParameterTemplateVariable("SubjectVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar el Asunto del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"FromVariable","ToVariable","CCVariable","BCCVariable","AttachmentName","BodyVariable"})),
                new ParameterTemplateVariable("FromVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar el Emisor del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","ToVariable","CCVariable","BCCVariable","AttachmentName","BodyVariable"})),
                new ParameterTemplateVariable("ToVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar el Destinatario del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","FromVariable","CCVariable","BCCVariable","AttachmentName","BodyVariable"})),
                new ParameterTemplateVariable("CCVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar la lista de destinatarios en copia del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","FromVariable","ToVariable","BCCVariable","AttachmentName","BodyVariable"})),
                new ParameterTemplateVariable("BCCVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar la lista de destinatarios en copia oculta del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","FromVariable","ToVariable","CCVariable","AttachmentName","BodyVariable"})),
                new ParameterTemplateVariable("AttachmentName", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar la lista de nombres de los adjuntos", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","FromVariable","ToVariable","CCVariable","BCCVariable","BodyVariable"})),
                new ParameterTemplateVariable("BodyVariable", InputTypes.Input, defaultValue: null, "Nombre de la variable donde guardar el cuerpo del correo", "String", parentEvent, null, false, new ParameterValidationParameters(isRequired:false, siblingParameters : new List<string>{"SubjectVariable","FromVariable","ToVariable","CCVariable","BCCVariable","AttachmentName"})),
                new ParameterTemplate("FlagHTML", InputTypes.Bool, false),
            };
            // Appends the templates in list order, so MailVariable comes first and FlagHTML comes
            // last.
            parameters.AddRange(components);
            return parameters;
        }

        /// <summary>
        /// Splits the nine parameters into two groups. "Entry Data" holds the single mail input.
        /// "Output Data" holds the seven output variables plus FlagHTML. The two branch keys are
        /// not placed in either group.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            // Each ParameterGroupLeaf pairs a parameter name with a label and a description. The
            // first argument must match a template name exactly.
            ParameterGroup group = new("Entry Data");
            group.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", "Variable where the value is stored"));
            // All extracted-part targets sit together here, so a new output template also needs a
            // leaf in this group.
            ParameterGroup groupout = new("Output Data");
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("SubjectVariable", "Subject Variable", "Variable of the subject"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("FromVariable", "From Variable", "Variable containing the sender"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("ToVariable", "To Variable", "Variable containing the destination"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("CCVariable", "CC Variable", "Variable containing the CC"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("BCCVariable", "BCC Variable", "Variable containing the BCC"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("AttachmentName", "Attachment Name", "Name of the attachment"));
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("BodyVariable", "Body Variable", "Variable containing the body"));
            // FlagHTML is listed among the outputs even though it is a Bool option rather than a
            // variable name. Its description ties it to saving the body as HTML.
            groupout.ParameterLeaves.Add(new ParameterGroupLeaf("FlagHTML", "Flag HTML", "Save as HTML"));
            // The entry group is added before the output group, so the collection holds them in
            // that order.
            groups.Add(group);
            groups.Add(groupout);

            return groups;
        }
    }
}
