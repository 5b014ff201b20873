/*
 * Describes the editor-side model of a decompression event whose parameters name a compressed
 * file's folder, its file name and a destination folder. LoadActivityParametersDefault composes
 * the base defaults, the base flow parameters, and the three templates and two groups built by
 * DecompressionIdeParameters. LoadActivityParametersFromJson lets the base load the stored
 * activity, maps its ActivityParameters onto DecompressionParameters and copies four values into
 * EventParameters by name. DecompressionIdeParameters keeps no state: each call builds fresh
 * collections. The names it gives templates and group leaves (Path, FileName, DestinationFolder)
 * are the same keys LoadValuesFromJson writes to.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Files;
using FilesEvents.Files.Decompression;
using FilesEvents.Files.DeleteFile;
using Parser;
using System.Collections.Generic;

namespace FilesEventsIde.Files.DecompressionIde
{
    /// <summary>
    /// Same structure as the other file events: identity metadata plus overrides that fill
    /// EventParameters and ParameterGroups.
    /// </summary>
    public class DecompressionIde : ParentEventIde
    {
        /// <summary>
        /// Identity values: internal name "Decompression", display title "Decompress file", an
        /// inline SVG icon as a base64 data URI, then "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "Decompression",
            "Decompress file",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO3N0cm9rZTojRkZGRkZGO3N0cm9rZS13aWR0aDowLjI1O3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8ZyBpZD0iY29tcHJlc3MtbGVmdCIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTYuNzQgLTcuMDgpIj4NCgk8ZyBpZD0iR3J1cG9fMjU1Ij4NCgkJPGcgaWQ9IkdydXBvXzI1NCI+DQoJCQk8cGF0aCBpZD0iVHJhemFkb18xOTgxIiBjbGFzcz0ic3QzIiBkPSJNNTEuMyw1NS40aC0xLjh2MC45aDMuNXYtMy41SDUydjEuOGwtMy4xLTMuMWwtMC43LDAuN0w1MS4zLDU1LjRMNTEuMyw1NS40eiIvPg0KCQkJPHBhdGggaWQ9IlRyYXphZG9fMTk4MiIgY2xhc3M9InN0MyIgZD0iTTQ2LjEsNDYuOVY0NmgtMy41djMuNWgwLjl2LTEuOGwzLjEsMy4xbDAuNy0wLjdsLTMuMS0zLjFINDYuMUw0Ni4xLDQ2Ljl6Ii8+DQoJCTwvZz4NCgk8L2c+DQo8L2c+DQo8L3N2Zz4NCg==",
            "BasicPackage",
            "Event"
          );

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Base state is loaded before the decompression-specific values are written into
            // EventParameters.
            base.LoadActivityParametersFromJson(activity, variables, activities);

            // DecompressionParameters supplies the four properties copied below.
            var parameters = JsonActivityParser.MapJsonToClass<DecompressionParameters>(activity.ActivityParameters);

            LoadValuesFromJson(parameters);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The caller's dualOut is ignored; the base is always called with false, then the flow
            // parameters are added, then this event's templates and groups.
            base.LoadActivityParametersDefault(dualOut: false);
            base.LoadActivityFlowParametersDefault();

            EventParameters.AddRange(DecompressionIdeParameters.Parameters(this));
            ParameterGroups.AddRange(DecompressionIdeParameters.Groups());
        }

        /// <summary>
        /// IdNextActivityTrue is not one of the templates built in
        /// DecompressionIdeParameters.Parameters; the other three keys match those template names
        /// exactly.
        /// </summary>
        private void LoadValuesFromJson(DecompressionParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FileName"].UpdateValue(parameters.FileName);
            EventParameters["DestinationFolder"].UpdateValue(parameters.DestinationFolder);
        }

        public IEnumerable<string> _Collections { get; set; } = new List<string>()
        {
            "Files"
        };
        public IEnumerable<string> _Tags { get; set; } = new List<string>()
        {
            "files",
            "folders",
            "file",
            "folder",
            "compress",
            "decompress",
            "unzip",
            "zip",
            "extract"
        };
    }

    /// <summary>
    /// Static factory for this event's parameter templates and for the In/Out grouping shown for
    /// them. Nothing is cached, so each call returns new objects.
    /// </summary>
    public class DecompressionIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameterTemplateCollection = new ParameterTemplateCollection();

            // Each entry takes a key, an input type, a null third argument, placeholder text
            // (Spanish here), the owning event, and validation settings with a true flag and one
            // suffix. Path and DestinationFolder use the path input type with "_folderPath";
            // FileName uses the string type with "_file".
            var ParameterList = new List<ParameterTemplate>
            {
                new ParameterTemplateEmbeddedVariable(
                    name: "Path",
                    inputType: InputTypes._Path,
                    null,
                    "Seleccione la ruta del fichero comprimido...",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        suffixes: new List<string> { "_folderPath" })
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name: "FileName",
                    inputType: InputTypes._String,
                    null,
                    "Seleccione el nobmre del fichero comprimido...",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        suffixes: new List<string> { "_file" })
                    ),
                new ParameterTemplateEmbeddedVariable(
                    name: "DestinationFolder",
                    inputType: InputTypes._Path,
                    null,
                    "Introduzca la carpeta donde descomprimir el fichero...",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        suffixes: new List<string> { "_folderPath" })
                    )
            };

            // The three templates are added in list order: Path, FileName, DestinationFolder.
            parameterTemplateCollection.AddRange(ParameterList);

            return parameterTemplateCollection;
        }

        /// <summary>
        /// Builds two groups so that each of the three templates appears in exactly one of them: In
        /// holds Path and FileName, Out holds DestinationFolder.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new ParameterGroupCollection();

            ParameterGroup insGroup = new ParameterGroup(
                name: "In",
                true);

            // A leaf's first argument is the template key and must match a name used in
            // Parameters; the second is the label, followed by a description and two flags.
            insGroup.ParameterLeaves.Add(new ParameterGroupLeaf(
                "Path",
                "Path",
                description: "Path of the file",
                true,
                true)
                );

            insGroup.ParameterLeaves.Add(new ParameterGroupLeaf(
                "FileName",
                "File name",
                description: "Name of the file",
                true,
                true)
                );

            // The destination folder sits in its own Out group, apart from the two fields that
            // locate the compressed file.
            ParameterGroup outsGroup = new ParameterGroup(
                name: "Out",
                true);

            outsGroup.ParameterLeaves.Add(new ParameterGroupLeaf(
                "DestinationFolder",
                "Destination folder",
                description: "Folder of destination",
                true,
                true)
            );

            // In is added before Out.
            groups.Add(insGroup);
            groups.Add(outsGroup);

            return groups;
        }
    }
}
