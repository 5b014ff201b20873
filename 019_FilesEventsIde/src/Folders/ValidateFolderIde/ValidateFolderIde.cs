/*
 * Acts as the editor-side model of a validate-folder event: it holds catalog metadata, builds
 * default parameters, restores a saved activity from JSON, and serializes itself back into a
 * BaseActivity. Serialization keeps parameters listed in the "Common" group in a separate list and
 * writes every other parameter, except Windows Explorer file-or-folder pickers, into the
 * activity's parameter JSON. Loading reverses this by parsing that JSON into
 * ValidateFolderParameters and writing the values into EventParameters by name.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using FilesEvents.Folders.ValidateFolder;
using Parser;
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Collections.Specialized.BitVector32;

namespace FilesEventsIde.Folders.ValidateFolderIde
{
    internal class ValidateFolderIde : ParentEventIde
    {
        /// <summary>
        /// Metadata: the identifier "ValidateFolder", the display text "Validate folders", an
        /// inline SVG data URI icon, "BasicPackage" and "Event".
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("ValidateFolder", "Validate folders", "data:image/svg+xml;base64,PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOiMzMjRBNUU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjEuNTtzdHJva2UtbWl0ZXJsaW1pdDoxMDt9DQoJLnN0MXtmaWxsOiMzMjRBNUU7fQ0KPC9zdHlsZT4NCjxnPg0KCTxnPg0KCQk8cGF0aCBjbGFzcz0ic3QwIiBkPSJNNTEuNSw1MS45SDEuNmMtMC40LDAtMC43LTAuMy0wLjctMC43bDAtNDguNGMwLTAuNCwwLjMtMC43LDAuNy0wLjdoMTYuOGMwLjIsMCwwLjQsMC4xLDAuNSwwLjJsNi42LDcuMw0KCQkJaDI1LjljMC40LDAsMC43LDAuMywwLjcsMC43djQwLjlDNTIuMiw1MS42LDUxLjgsNTEuOSw1MS41LDUxLjl6IE0yLjMsNTAuNWg0OC41VjExSDI1LjJjLTAuMiwwLTAuNC0wLjEtMC41LTAuMmwtNi42LTcuM0gyLjMNCgkJCUwyLjMsNTAuNXoiLz4NCgk8L2c+DQoJPHBhdGggY2xhc3M9InN0MCIgZD0iTTUwLjcsMTcuMUgxLjZjLTAuNCwwLTAuNy0wLjMtMC43LTAuN2MwLTAuNCwwLjMtMC43LDAuNy0wLjdoNDkuMWMwLjQsMCwwLjcsMC4zLDAuNywwLjcNCgkJQzUxLjQsMTYuOCw1MS4xLDE3LjEsNTAuNywxNy4xeiIvPg0KPC9nPg0KPGcgaWQ9ImNoZWNrXzFfIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMS41IC02KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk5Ml8xXyIgY2xhc3M9InN0MSIgZD0iTTE0LjEsMzguNGwzLjktMy45bDcuOCw3LjZsMTMuNi0xMy42bDMuOSwzLjlMMjYuMSw0OS42TDE0LjEsMzguNHoiLz4NCjwvZz4NCjwvc3ZnPg0K", "BasicPackage", "Event");
        public IEnumerable<string>? _Collections { get; set; } = new List<string>() { "Folders" };
        public IEnumerable<string>? _Tags { get; set; } = new List<string>() { "files", "folders", "file", "folder", "validate", "validation", "validatefiles", "validatefolders" };
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            
            ValidateFolderParameters inputI = JsonActivityParser.MapJsonToClass<ValidateFolderParameters>(activity.ActivityParameters);
            base.LoadActivityParametersFromJson(activity, variables,activities);
            LoadValuesFromJson(inputI);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            base.LoadActivityParametersDefault(true);
            base.LoadActivityFlowParametersDefault(true, true);
            EventParameters.AddRange(ValidateFolderIdeParameters.Parameters(this));
            ParameterGroups.AddRange(ValidateFolderIdeParameters.Groups());
        }

        /// <summary>
        /// Builds the saved form of the activity. Common pairs come from ActivitySerializer, and
        /// the remaining parameters are written as one JSON string. The debug and visual settings
        /// are copied across by reference assignment.
        /// </summary>
        public override BaseActivity GetBaseActivityFromParameters()
        {
            List<KeyValuePair<string, object>> commonList = new();
            List<KeyValuePair<string, object>> internalList = new();
            commonList.AddRange(ActivitySerializer.GetCommonParameterPairs(InternalParameters, EventParameters, ParameterGroups));

            // Keeps each parameter whose name matches no leaf of the "Common" group, using a
            // case-sensitive ordinal comparison. The lookup expects a group named "Common" to
            // exist. For example, a parameter named "Path" that is not a Common leaf passes this
            // filter.
            foreach (var parameter in EventParameters.Where(p => !ParameterGroups["Common"].ParameterLeaves.Any(l => l.ParameterName.Equals(p.ParameterName)))) 
            {
                // The type is compared as text, so only a ParameterType whose ToString is exactly
                // "WindowsExplorerFileOrFolder" is dropped. Any other parameter is stored as a
                // pair of its name and its ParameterData, for example ("Path", data).
                if(parameter.ParameterType.ToString() == "WindowsExplorerFileOrFolder") continue;
                else internalList.Add(new KeyValuePair<string, object>(parameter.ParameterName, parameter.ParameterData));
            }
            // The JSON keys are the parameter names. ValidateFolderIdeParameters takes these names
            // from ValidateFolderParameters, which is the type LoadActivityParametersFromJson
            // parses back into.
            string parameters = ActivitySerializer.ActivityParametersToJsonFormat(internalList);
            BaseActivity activity = ActivitySerializer.GetBaseActivity(commonList);
            activity.DebugParameters = Debug;
            activity.VisualParameters = VisualParameters;
            activity.ActivityParameters = parameters;
            return activity;
        }
        /// <summary>
        /// Restores both branch targets, Path and FolderName by exact name. There is no destination
        /// or new-name field for this event.
        /// </summary>
        private void LoadValuesFromJson(ValidateFolderParameters parameters)
        {
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["Path"].UpdateValue(parameters.Path);
            EventParameters["FolderName"].UpdateValue(parameters.FolderName);
            


        }
    }
}
