/*
 * Hooks the number-of-matches-in-text event into the editor by building its editable parameters
 * and filling them from a saved activity. LoadActivityParametersDefault first adds the base and
 * flow parameters, then the Path, TextToSearch, MatchUppercase and NumberOfMatches templates and
 * their display groups from NumberOfMatchesInTextIdeParameters. LoadActivityParametersFromJson
 * later maps the activity's JSON onto the runtime parameters type and copies each value into the
 * matching EventParameters entry by key. The keys therefore have to be registered before a saved
 * activity is loaded. The properties at the end supply the event's catalogue identity, icon,
 * collections and tags.
 */
using CompoundDataModels.Repository;
using DataModels;

namespace FilesEventsIde.Files.TextFilesIde.NumberOfMatchesInTextIde
{
    public class NumberOfMatchesInTextIde : EventAuxiliaries.ParentEventIde
    {
        /// <summary>
        /// Base loading runs first, then the activity's JSON is mapped onto
        /// NumberOfMatchesInTextParameters and the values are pushed into the existing editor
        /// parameters.
        /// </summary>
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<CompoundDataModels.Interfaces.IEventIde> activities)
        {
            base.LoadActivityParametersFromJson(activity, variables, activities);

            // MapJsonToClass turns the activity's ActivityParameters JSON into the runtime
            // parameters object that LoadValuesFromJson reads.
            FilesEvents.Files.TextFiles.NumberOfMatchesInText.NumberOfMatchesInTextParameters activityParameters = Parser.JsonActivityParser.MapJsonToClass<FilesEvents.Files.TextFiles.NumberOfMatchesInText.NumberOfMatchesInTextParameters>(activity.ActivityParameters);

            LoadValuesFromJson(activityParameters);
        }
        #region PARAMETERS
        /// <summary>
        /// Defaults are built in a fixed order: base parameters, flow parameters, then this event's
        /// own templates and groups.
        /// </summary>
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The base is always called with false, whatever dualOut is passed.
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);

            // Adds the four templates whose names LoadValuesFromJson and the group leaves refer
            // to.
            EventParameters.AddRange(NumberOfMatchesInTextIdeParameters.Parameters(this));

            ParameterGroups.AddRange(NumberOfMatchesInTextIdeParameters.Groups());
        }
        /// <summary>
        /// Each value is written through the EventParameters indexer by name, so every key used
        /// here must already exist.
        /// </summary>
        private void LoadValuesFromJson(FilesEvents.Files.TextFiles.NumberOfMatchesInText.NumberOfMatchesInTextParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            // Only a null FileName skips the join. Path "C:\data" with FileName "log.txt" gives
            // "C:\data\log.txt", while an empty FileName still appends a trailing backslash.
            if (parameters.FileName != null)
            {
                EventParameters["Path"].UpdateValue(parameters.Path + @"\" + parameters.FileName);
            }
            else
            {
                // With no FileName, Path is taken as the full file path.
                EventParameters["Path"].UpdateValue(parameters.Path);
            }
            EventParameters["TextToSearch"].UpdateValue(parameters.TextToSearch);
            EventParameters["MatchUppercase"].UpdateValue(parameters.MatchUppercase);
            // NumberOfMatches holds the name of the variable that receives the count, not the
            // count itself.
            EventParameters["NumberOfMatches"].UpdateValue(parameters.NumberOfMatches);

        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Event identity: internal name, display name, an SVG icon as a base64 data URI, then the
        /// strings "BasicPackage" and "Event".
        /// </summary>
        public DataModels.InternalEventParameters _InternalParameters { get; set; } =
            new(
                "NumberOfMatchesInText",
                "Number of matches in text",
                "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTtzdHJva2U6IzMyNEE1RTtzdHJva2Utd2lkdGg6MC41O3N0cm9rZS1taXRlcmxpbWl0OjEwO30NCgkuc3Qxe2ZpbGw6bm9uZTt9DQoJLnN0MntmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjIuNTtzdHJva2UtbGluZWNhcDpyb3VuZDtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQo8L3N0eWxlPg0KPGc+DQoJPGcgaWQ9InN1cmZhY2UxXzNfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSg3MDguMTQ2IDEzODQpIj4NCgkJPHBhdGggaWQ9IlRyYXphZG9fMTg4N18xXyIgY2xhc3M9InN0MCIgZD0iTS02NzAtMTM2Ny44Yy0wLjItMC4yLTAuNC0wLjQtMC42LTAuNGgtMTQuN2MtMi43LDAtNC45LDIuMS00LjksNC45djI3LjMNCgkJCWMwLDIuNywyLjEsNC45LDQuOSw0LjloMTkuN2MyLjcsMCw0LjktMi4xLDQuOS00Ljl2LTIxLjhjMC0wLjItMC4xLTAuNC0wLjItMC42TC02NzAtMTM2Ny44eiBNLTY2OS43LTEzNjQuOWw2LjEsNi40aC0zLjkNCgkJCWMtMS4xLDAtMi4xLTEtMi4xLTIuMWwwLDBWLTEzNjQuOXogTS02NjUuNC0xMzMyLjdoLTE5LjdjLTEuNywwLTMuMS0xLjQtMy4xLTMuMXYtMjcuM2MwLTEuNywxLjQtMy4xLDMuMS0zLjFoMTMuNnY1LjgNCgkJCWMwLDIuMSwxLjcsMy45LDMuOSwzLjlsMCwwaDUuMnYyMC45Qy02NjIuNS0xMzM0LjEtNjYzLjgtMTMzMi43LTY2NS40LTEzMzIuN0wtNjY1LjQtMTMzMi43eiIvPg0KCTwvZz4NCgk8ZyBpZD0iWE1MSURfNF8iPg0KCQk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMjMuNCIgeTE9IjMyLjEiIHgyPSI0Mi4xIiB5Mj0iMzIuMSIvPg0KCQk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMjMuNCIgeTE9IjMyLjEiIHgyPSI0Mi4xIiB5Mj0iMzIuMSIvPg0KCTwvZz4NCgk8ZyBpZD0iWE1MSURfM18iPg0KCQk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMjMuNCIgeTE9IjM5IiB4Mj0iNDIuMSIgeTI9IjM5Ii8+DQoJCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIyMy40IiB5MT0iMzkiIHgyPSI0Mi4xIiB5Mj0iMzkiLz4NCgk8L2c+DQoJPGcgaWQ9IkdydXBvXzI2OF8xXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoMzYzLjY5NyAtMzk3Ljc0KSI+DQoJCTxnIGlkPSJzdXJmYWNlMV8yXyIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoNzA4LjE0NiAxMzg0KSI+DQoJCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNLTEwNTIuOS05NTAuM2gtOC43Yy0xLjctMC4yLTMuMS0xLjUtMy4xLTMuMXYtMjcuNGMwLTEuNywxLjQtMy4xLDMuMS0zLjFoMTkuOGMxLjYsMCwzLjEsMS41LDIuOSwyLjl2MTEuNw0KCQkJCWMwLjQsMCwwLjgsMCwxLDBzMC42LDAsMC44LDB2LTExLjVjMC0yLjctMi4xLTQuOC00LjgtNC44aC0xOS44Yy0yLjcsMC00LjgsMi4xLTQuOCw0Ljh2MjcuNGMwLDIuNywyLjEsNC44LDQuOCw0LjhoOC43DQoJCQkJQy0xMDUyLjktOTQ5LjEtMTA1Mi45LTk0OS43LTEwNTIuOS05NTAuM3oiLz4NCgkJPC9nPg0KCTwvZz4NCjwvZz4NCjwvc3ZnPg0K",
                "BasicPackage",
                "Event"
                );
        /// <summary>
        /// These collection names place the event under Files and Text Files.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = ["Files", "Text Files"];
        /// <summary>
        /// Search tags for the event, used as they stand.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = ["files", "file", "search", "matches", "seachtext", "text"];
        #endregion
    }
} 
