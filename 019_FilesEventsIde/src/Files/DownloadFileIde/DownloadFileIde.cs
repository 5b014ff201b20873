/*
 * Defines the "Download file" event for the editor, with its identity, icon, collection and search
 * tags, and builds and fills its editable parameters. LoadActivityParametersDefault builds a new
 * parameter set from DownloadFileIdeParameters. LoadActivityParametersFromJson restores a saved
 * activity: it parses the activity's JSON into DownloadFileParameters, runs the base load, then
 * copies four saved values into EventParameters by name. Both paths depend on the same string
 * keys, so renaming a key means changing it in the templates, the groups and LoadValuesFromJson
 * together.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Parameters.InputModels;
using DataModels;
using DataModels.EventData;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using CompoundDataModels.Interfaces;
using System.Collections.Generic;
using Parser;
using FilesEvents.Files.DownloadFile;
using EventAuxiliaries;

namespace FilesEventsIde.Files.DownloadFileIde
{
    public class DownloadFileIde : ParentEventIde
    {
        /// <summary>
        /// Declared with new, so it hides the base member: code that holds this object as
        /// ParentEventIde reads the base property, not this one. The identifier comes from
        /// nameof(DownloadFile), so it is the literal "DownloadFile". The third argument is an
        /// inline base64 SVG data URI.
        /// </summary>
        public new InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters( nameof(DownloadFile), "Download file", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiBBZG9iZSBJbGx1c3RyYXRvciAyMi4wLjAsIFNWRyBFeHBvcnQgUGx1Zy1JbiAuIFNWRyBWZXJzaW9uOiA2LjAwIEJ1aWxkIDApICAtLT4NCjxzdmcgdmVyc2lvbj0iMS4xIiBpZD0iQ2FwYV8xIiB4bWxucz0iaHR0cDovL3d3dy53My5vcmcvMjAwMC9zdmciIHhtbG5zOnhsaW5rPSJodHRwOi8vd3d3LnczLm9yZy8xOTk5L3hsaW5rIiB4PSIwcHgiIHk9IjBweCINCgkgdmlld0JveD0iMCAwIDUzIDUzIiBzdHlsZT0iZW5hYmxlLWJhY2tncm91bmQ6bmV3IDAgMCA1MyA1MzsiIHhtbDpzcGFjZT0icHJlc2VydmUiPg0KPHN0eWxlIHR5cGU9InRleHQvY3NzIj4NCgkuc3Qwe2ZpbGw6IzMyNEE1RTt9DQoJLnN0MXtmaWxsOm5vbmU7fQ0KCS5zdDJ7ZmlsbDpub25lO3N0cm9rZTojMzI0QTVFO3N0cm9rZS13aWR0aDoyLjU7c3Ryb2tlLWxpbmVjYXA6cm91bmQ7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDN7ZmlsbDojRkZGRkZGO30NCjwvc3R5bGU+DQo8ZyBpZD0ic3VyZmFjZTFfMV8iIHRyYW5zZm9ybT0idHJhbnNsYXRlKDcwOC4xNDYgMTM4NCkiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzE4ODciIGNsYXNzPSJzdDAiIGQ9Ik0tNjc1LjQtMTM4Mi45Yy0wLjMtMC4zLTAuNS0wLjUtMC44LTAuNWgtMTguNWMtMy40LDAtNi4xLDIuNy02LjEsNi4xdjM0LjQNCgkJYzAsMy40LDIuNyw2LjEsNi4xLDYuMWgyNC45YzMuNCwwLDYuMS0yLjcsNi4xLTYuMXYtMjcuNWMwLTAuMy0wLjItMC41LTAuMy0wLjhMLTY3NS40LTEzODIuOXogTS02NzUtMTM3OS4zbDcuNyw4LjFoLTUNCgkJYy0xLjQsMC0yLjctMS4zLTIuNy0yLjdsMCwwVi0xMzc5LjN6IE0tNjY5LjYtMTMzOC43aC0yNC45Yy0yLjIsMC00LTEuNy00LTR2LTM0LjRjMC0yLjIsMS43LTMuOSw0LTRoMTcuMXY3LjMNCgkJYzAsMi43LDIuMiw0LjksNC45LDVsMCwwaDYuNnYyNi4zQy02NjUuOS0xMzQwLjQtNjY3LjctMTMzOC43LTY2OS42LTEzMzguN0wtNjY5LjYtMTMzOC43eiIvPg0KPC9nPg0KPGNpcmNsZSBjbGFzcz0ic3QwIiBjeD0iNDEiIGN5PSI0NC4xIiByPSI4LjkiLz4NCjxnIGlkPSJYTUxJRF8xXyI+DQoJPGxpbmUgY2xhc3M9InN0MSIgeDE9IjE0LjEiIHkxPSIyMS4xIiB4Mj0iMzcuNyIgeTI9IjIxLjEiLz4NCgk8bGluZSBjbGFzcz0ic3QyIiB4MT0iMTQuMSIgeTE9IjIxLjEiIHgyPSIzNy43IiB5Mj0iMjEuMSIvPg0KPC9nPg0KPGcgaWQ9IlhNTElEXzJfIj4NCgk8bGluZSBjbGFzcz0ic3QxIiB4MT0iMTQuMSIgeTE9IjI5LjgiIHgyPSIzNy43IiB5Mj0iMjkuOCIvPg0KCTxsaW5lIGNsYXNzPSJzdDIiIHgxPSIxNC4xIiB5MT0iMjkuOCIgeDI9IjM3LjciIHkyPSIyOS44Ii8+DQo8L2c+DQo8ZyBpZD0iYngtc2F2ZSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTYgLTYpIj4NCgk8cGF0aCBpZD0iVHJhemFkb18xOTgzIiBjbGFzcz0ic3QzIiBkPSJNNDMuMyw1NWg3LjZjMC42LDAsMS4xLTAuNSwxLjEtMS4xdi02YzAtMC4xLTAuMS0wLjMtMC4yLTAuNGwtMi4yLTIuMg0KCQljLTAuMS0wLjEtMC4yLTAuMi0wLjQtMC4yaC02Yy0wLjYsMC0xLjEsMC41LTEuMSwxLjF2Ny42QzQyLjIsNTQuNSw0Mi43LDU1LDQzLjMsNTV6IE00OC43LDUzLjloLTMuMnYtMi43aDMuMlY1My45eiBNNDcuNiw0Ny40DQoJCWgtMS4xdi0xLjFoMS4xVjQ3LjR6IE00My4zLDQ2LjNoMS4xdjIuMmg0LjN2LTIuMkg0OWwxLjksMS45djUuN2gtMS4xdi0yLjdjMC0wLjYtMC41LTEuMS0xLjEtMS4xaC0zLjJjLTAuNiwwLTEuMSwwLjUtMS4xLDEuMQ0KCQl2Mi43aC0xLjFDNDMuMyw1My45LDQzLjMsNDYuMyw0My4zLDQ2LjN6Ii8+DQo8L2c+DQo8L3N2Zz4NCg==","BasicPackage","Event");
        /// <summary>
        /// Puts the event in a single collection, Files.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string> {"Files"};
        /// <summary>
        /// Lower-case search tags, including joined forms such as savefile and savefiles.
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> { "files", "folders", "file", "folder", "save","savefile","savefiles" };

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is mapped before the base call, so if mapping throws, the base load never
            // runs.
            var par = JsonActivityParser.MapJsonToClass<DownloadFileParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // Runs last because it writes into EventParameters entries looked up by name, so those
            // entries must already exist.
            LoadValuesFromJson(par);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The base always receives false here, whatever dualOut the caller passes. Flow
            // parameters are then loaded with the flags true and false.
            base.LoadActivityParametersDefault(false);
            LoadActivityFlowParametersDefault(true, false);
            // Adds three templates, FileURL, DestinationFolder and NewFileName. Their names are
            // the keys LoadValuesFromJson later writes to.
            EventParameters.AddRange(DownloadFileIdeParameters.Parameters(this));
            ParameterGroups.AddRange(DownloadFileIdeParameters.Groups());
        }

        
        /// <summary>
        /// Copies each saved field into the parameter of the same name through UpdateValue.
        /// IdNextActivityTrue is not one of the templates from DownloadFileIdeParameters, so it has
        /// to be present in EventParameters by other means before this runs.
        /// </summary>
        private void LoadValuesFromJson(DownloadFileParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["DestinationFolder"].UpdateValue(parameters.DestinationFolder);
            EventParameters["FileURL"].UpdateValue(parameters.FileURL);
            EventParameters["NewFileName"].UpdateValue(parameters.NewFileName);
        }
    }
}
