/*
 * Describes the editor-side model of a file-deletion event whose two parameters name a folder and
 * a file. DeleteFileIde fills its parameter set in one of two ways. Defaults come from the base
 * defaults with dualOut forced to false, then the base flow parameters, then the two templates and
 * one group from DeleteFileIdeParameters. A stored activity instead has its ActivityParameters
 * mapped onto DeleteFileParameters and copied into EventParameters by name. Unlike the sibling
 * events, it deserializes before calling the base loader, so a mapping exception is raised before
 * any base state is loaded.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Files.DeleteFile;
using Parser;
using System.Collections.Generic;

namespace FilesEventsIde.Files.DeleteFilesIde
{
    /// <summary>
    /// Overrides the same two loading methods as the other file events; the public properties hold
    /// fixed metadata.
    /// </summary>
    public class DeleteFileIde : ParentEventIde
    {
        /// <summary>
        /// Identity values: internal name "DeleteFile", display title "Delete file", an inline SVG
        /// icon as a base64 data URI, then "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "DeleteFile",
            "Delete file",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO3N0cm9rZTojRkZGRkZGO3N0cm9rZS13aWR0aDowLjU7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KPC9zdHlsZT4NCjxnIGlkPSJzdXJmYWNlMV8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoNzA4LjE0NiAxMzg0KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTg4NyIgY2xhc3M9InN0MCIgZD0iTS02NzUuNC0xMzgyLjljLTAuMy0wLjMtMC41LTAuNS0wLjgtMC41aC0xOC41Yy0zLjQsMC02LjEsMi43LTYuMSw2LjF2MzQuNA0KCQljMCwzLjQsMi43LDYuMSw2LjEsNi4xaDI0LjljMy40LDAsNi4xLTIuNyw2LjEtNi4xdi0yNy41YzAtMC4zLTAuMi0wLjUtMC4zLTAuOEwtNjc1LjQtMTM4Mi45eiBNLTY3NS0xMzc5LjNsNy43LDguMWgtNQ0KCQljLTEuNCwwLTIuNy0xLjMtMi43LTIuN2wwLDBWLTEzNzkuM3ogTS02NjkuNi0xMzM4LjdoLTI0LjljLTIuMiwwLTQtMS43LTQtNHYtMzQuNGMwLTIuMiwxLjctMy45LDQtNGgxNy4xdjcuMw0KCQljMCwyLjcsMi4yLDQuOSw0LjksNWwwLDBoNi42djI2LjNDLTY2NS45LTEzNDAuNC02NjcuNy0xMzM4LjctNjY5LjYtMTMzOC43TC02NjkuNi0xMzM4Ljd6Ii8+DQo8L2c+DQo8Y2lyY2xlIGNsYXNzPSJzdDAiIGN4PSI0MSIgY3k9IjQ0LjEiIHI9IjguOSIvPg0KPGcgaWQ9IlhNTElEXzFfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjEuMSIgeDI9IjM3LjciIHkyPSIyMS4xIi8+DQo8L2c+DQo8ZyBpZD0iWE1MSURfMl8iPg0KCTxsaW5lIGNsYXNzPSJzdDEiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQoJPGxpbmUgY2xhc3M9InN0MiIgeDE9IjE0LjEiIHkxPSIyOS44IiB4Mj0iMzcuNyIgeTI9IjI5LjgiLz4NCjwvZz4NCjxnIGlkPSJkZWxldGUiIHRyYW5zZm9ybT0idHJhbnNsYXRlKC02IC0zKSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk4NCIgY2xhc3M9InN0MyIgZD0iTTQ1LjMsNDUuOWgwLjh2NC45aC0wLjhWNDUuOXoiLz4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTg1IiBjbGFzcz0ic3QzIiBkPSJNNDcuNiw0NS45aDAuOHY0LjloLTAuOFY0NS45eiIvPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE5ODYiIGNsYXNzPSJzdDMiIGQ9Ik00Miw0NHYwLjNoMC44djhjMCwwLjUsMC4zLDAuOCwwLjgsMC44SDUwYzAuNSwwLDAuOC0wLjMsMC44LTAuOHYtOGgwLjh2LTAuOEg0Mg0KCQlDNDIsNDMuNiw0Miw0NCw0Miw0NHogTTQzLjYsNTIuM3YtOEg1MHY4SDQzLjZ6Ii8+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk4NyIgY2xhc3M9InN0MyIgZD0iTTQ1LjMsNDEuNmgzLjN2MC44aC0zLjNWNDEuNnoiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event");

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The mapped result is held in a local until after the base call, and only then copied
            // into EventParameters.
            var parameters = JsonActivityParser.MapJsonToClass<DeleteFileParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Whatever dualOut the caller passes, the base receives false; the flow parameters are
            // then added before this event's templates and groups.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            EventParameters.AddRange(DeleteFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(DeleteFileIdeParameters.Groups());
        }

        /// <summary>
        /// Only three keys are written; Path and FileName match the templates in
        /// DeleteFileIdeParameters.Parameters, while IdNextActivityTrue is not among them.
        /// </summary>
        private void LoadValuesFromJson(DeleteFileParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
        }

        /// <summary>
        /// Single collection name "Files" attached as metadata.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>()
        {
            "Files"
        };
        /// <summary>
        /// Keyword list mentioning both files and folders; it is metadata only and does not change
        /// which parameters exist.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string>()
        {
            "files",
            "folders",
            "file",
            "folder",
            "delete",
            "deletefiles",
            "deletefolders"
        };
    }

    /// <summary>
    /// Static, stateless builder for the two deletion templates and their single group; each call
    /// returns new collections.
    /// </summary>
    public class DeleteFileIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplateCollection = new ParameterTemplateCollection();

            // Path uses the path input type with a "_folderPath" suffix; FileName uses the string
            // type with a "_file" suffix. Both have a null third argument, English placeholder
            // text, the owning event, and a true validation flag.
            var ParameterList = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(
                    name: "Path",
                    inputType: InputTypes._Path,
                    null,
                    "Select the folder",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        suffixes: new List<string> { "_folderPath" })
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name: "FileName",
                    inputType: InputTypes._String,
                    null,
                    "Name of the file to delete",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        suffixes: new List<string> { "_file" })
                    ),
            };

            // Templates are appended in list order: Path, then FileName.
            parameterTemplateCollection.AddRange(ParameterList);

            return parameterTemplateCollection;
        }

        /// <summary>
        /// Builds only an In group; there is no Out group because no template here is placed in
        /// one.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup insGroup = new ParameterGroup(
                name: "In",
                true);

            // Leaf arguments are the template key, label, description and two flags; the key must
            // equal a template name from Parameters.
            insGroup.ParameterLeaves.Add(new ParameterGroupLeaf(
                "Path",
                "Path",
                description: "Path",
                true,
                true)
                );

            insGroup.ParameterLeaves.Add(new ParameterGroupLeaf(
                "FileName",
                "File name",
                description: "File name",
                true,
                true)
                );

            // The returned collection holds exactly one group containing both leaves.
            groups.Add(insGroup);

            return groups;
        }
    }
}
