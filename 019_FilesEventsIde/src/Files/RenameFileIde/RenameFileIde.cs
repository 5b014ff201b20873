/*
 * Describes the rename-file event for the editor: name strings, inline icon, collection and search
 * tags, and how its parameter entries are built and restored. LoadActivityParametersDefault adds
 * the base and flow entries, then the templates and groups from RenameFileIdeParameters, passing
 * this instance as their parent event. LoadActivityParametersFromJson maps the saved JSON onto the
 * runtime RenameFileParameters type, runs the base loading, and finally copies five values into
 * entries found by property name.
 */
using DataModels;
using DataModels.Parameters;
using CompoundDataModels.Interfaces;
using EventAuxiliaries;
using RenameFileEvents = FilesEvents.Files.RenameFile.RenameFileParameters;

namespace FilesEventsIde.Files.RenameFileIde
{
    /// <summary>
    /// Inherits EventParameters and ParameterGroups from ParentEventIde; its own state is the three
    /// properties below.
    /// </summary>
    public class RenameFileIde : ParentEventIde
    {

        #region Internal parameters
        /// <summary>
        /// Fixed at construction from two name strings, an SVG icon inlined as a base64 data URI,
        /// and two more strings.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "RenameFile",
            "Rename file",
            "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDpub25lO3N0cm9rZTojRkZGRkZGO3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Q0e2ZpbGw6bm9uZTtzdHJva2U6I0ZGRkZGRjtzdHJva2Utd2lkdGg6MjtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGcgaWQ9InN1cmZhY2UxXzFfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSg3MDguMTQ2IDEzODQpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xODg3IiBjbGFzcz0ic3QwIiBkPSJNLTY3NS40LTEzODIuOWMtMC4zLTAuMy0wLjUtMC41LTAuOC0wLjVoLTE4LjVjLTMuNCwwLTYuMSwyLjctNi4xLDYuMXYzNC40DQoJCWMwLDMuNCwyLjcsNi4xLDYuMSw2LjFoMjQuOWMzLjQsMCw2LjEtMi43LDYuMS02LjF2LTI3LjVjMC0wLjMtMC4yLTAuNS0wLjMtMC44TC02NzUuNC0xMzgyLjl6IE0tNjc1LTEzNzkuM2w3LjcsOC4xaC01DQoJCWMtMS40LDAtMi43LTEuMy0yLjctMi43bDAsMFYtMTM3OS4zeiBNLTY2OS42LTEzMzguN2gtMjQuOWMtMi4yLDAtNC0xLjctNC00di0zNC40YzAtMi4yLDEuNy0zLjksNC00aDE3LjF2Ny4zDQoJCWMwLDIuNywyLjIsNC45LDQuOSw1bDAsMGg2LjZ2MjYuM0MtNjY1LjktMTM0MC40LTY2Ny43LTEzMzguNy02NjkuNi0xMzM4LjdMLTY2OS42LTEzMzguN3oiLz4NCjwvZz4NCjxjaXJjbGUgY2xhc3M9InN0MCIgY3g9IjQxIiBjeT0iNDQuMSIgcj0iOC45Ii8+DQo8ZyBpZD0iWE1MSURfMV8iPg0KCTxsaW5lIGNsYXNzPSJzdDEiIHgxPSIxNC4xIiB5MT0iMjEuMSIgeDI9IjM3LjciIHkyPSIyMS4xIi8+DQoJPGxpbmUgY2xhc3M9InN0MiIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCjwvZz4NCjxnIGlkPSJYTUxJRF8yXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyOS44IiB4Mj0iMzcuNyIgeTI9IjI5LjgiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KPC9nPg0KPGc+DQoJPGxpbmUgY2xhc3M9InN0MyIgeDE9IjM3LjQiIHkxPSIzOS4zIiB4Mj0iNDQuNiIgeTI9IjM5LjMiLz4NCgk8bGluZSBjbGFzcz0ic3QzIiB4MT0iMzcuNCIgeTE9IjQ4LjYiIHgyPSI0NC42IiB5Mj0iNDguNiIvPg0KPC9nPg0KPGxpbmUgY2xhc3M9InN0NCIgeDE9IjQxIiB5MT0iNDguOCIgeDI9IjQxIiB5Mj0iMzkuMyIvPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event"
            );
        #endregion

        #region Implementation of abstract values
        public IEnumerable<string> _Collections { get; set; } = new List<string> { "Files" };
        /// <summary>
        /// Lowercase tags pair each word with its joined form, such as rename and renamefile.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "files", "folders", "file", "folder", "rename", "renamefile", "renamefolder"};
        #endregion

        #region Parameters update methods from JSON
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The alias RenameFileEvents stands for the runtime RenameFileParameters type, whose
            // property names become the lookup keys.
            RenameFileEvents rfc = Parser.JsonActivityParser.MapJsonToClass<RenameFileEvents>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Ordered after the base load so these values are the final writes to their entries
            // here.
            LoadValuesFromJson(rfc);
        }


        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault();
            // The three steps run in a fixed order: shared entries, flow entries, then the three
            // rename templates.
            LoadActivityFlowParametersDefault();

            EventParameters.AddRange(RenameFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(RenameFileIdeParameters.Groups());
        }

        /// <summary>
        /// Writes two next-activity ids plus Path, FileName and NewFileName.
        /// RenameFileIdeParameters registers only the last three, so the id keys rely on entries
        /// from the base or flow steps; every key is produced with nameof, so a property rename
        /// changes the key.
        /// </summary>
        private void LoadValuesFromJson(RenameFileEvents parameters)
        {
            EventParameters[nameof(parameters.IdNextActivityTrue)].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters[nameof(parameters.IdNextActivityFalse)].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters[nameof(parameters.Path)].UpdateValue(parameters.Path);
            EventParameters[nameof(parameters.FileName)].UpdateValue(parameters.FileName);
            EventParameters[nameof(parameters.NewFileName)].UpdateValue(parameters.NewFileName);
        }
        #endregion
    }
}
