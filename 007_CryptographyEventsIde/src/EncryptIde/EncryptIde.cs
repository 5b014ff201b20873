/*
 * Provides the editor-side description of an encrypt step, mirroring the decrypt step but
 * producing EncryptedOutputText. EncryptIde holds the step's metadata and fills its editable
 * parameters, while EncryptIdeParameters builds the templates and the "In"/"Out" display groups.
 * LoadActivityParametersDefault registers base flow parameters and then these templates for a new
 * step. LoadActivityParametersFromJson restores a saved step by letting the base load, mapping the
 * JSON onto EncryptParameters and updating each EventParameters entry by key, which relies on the
 * keys created here.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CryptographyEvents.Encrypt;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;

namespace CryptographyEventsIde.EncryptIde
{
    public class EncryptIde : ParentEventIde
    {
        #region Properties
        /// <summary>
        /// Both name arguments are "Encrypt", the third is a data URI with a base64 SVG icon, and
        /// "BasicPackage" and "Event" follow.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "Encrypt",
            "Encrypt",
            "data:image/svg+xml;base64," +
                    "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjM7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDF7ZmlsbDojMzI0QTVFO30NCjwvc3R5bGU+DQo8Zz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iMjYuOCIgeTE9IjI5IiB4Mj0iMjYuOCIgeTI9IjQ1LjIiLz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iMjEuMSIgeTE9IjI5LjQiIHgyPSIzMi4zIiB5Mj0iMjkuNCIvPg0KPC9nPg0KPGcgaWQ9ImxvY2stbGluZSIgdHJhbnNmb3JtPSJ0cmFuc2xhdGUoLTkuMzMzIC0zLjE0NykiPg0KCTxwYXRoIGlkPSJUcmF6YWRvXzIwNzMiIGNsYXNzPSJzdDEiIGQ9Ik00OS4zLDI1LjN2LTdjMC03LjItNS41LTEzLjEtMTIuOS0xMy42Yy03LjIsMC4yLTEyLjksNi4xLTEyLjksMTMuNlYyNWgtNC42djI3LjENCgkJYzAsMS43LDEuNSwzLjMsMy4zLDMuM2gyOC42YzEuNywwLDMuMy0xLjUsMy4zLTMuM1YyNWgtNC42djAuMkg0OS4zeiBNMjcsMTguM2MwLTUuNSw0LjItOS44LDkuNi0xMC4zYzUuNSwwLjIsOS42LDQuNiw5LjYsMTAuMw0KCQlWMjVIMjcgTTIyLDUyLjFWMjguMWgyOC42djI0LjFDNTAuNiw1Mi4xLDIyLDUyLjEsMjIsNTIuMXoiLz4NCjwvZz4NCjwvc3ZnPg0K",
            "BasicPackage",
            "Event"
            );
        public IEnumerable<string> _Collections { get; set; } = new List<string>(){
            "Encryption",
            "Encrypt"
        };
        /// <summary>
        /// The step is tagged with "Decrypt" as well as "Encrypt", while its collections list only
        /// "Encryption" and "Encrypt".
        /// </summary>
        public IEnumerable<string> _Tags { get; set; } = new List<string> {
            "Encrypt",
            "Decrypt"
        };
        #endregion //Properties
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The base class loads its shared data first, then the encrypt-specific entries are
            // filled.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // The stored JSON is mapped onto the runtime EncryptParameters type, whose properties
            // provide the values copied below.
            var parameters = JsonActivityParser.MapJsonToClass<EncryptParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // Whatever dualOut the caller passes, false is sent to both base calls, so the step is
            // set up with a single input and no dual output.
            base.LoadActivityParametersDefault(false); // General schema data that doesn't change among implementations
            base.LoadActivityFlowParametersDefault(singleInput: true, dualOut: false);

            // IDE parameters
            // Event Parameters
            EventParameters.AddRange(EncryptIdeParameters.Parameters(this));

            // Parameter Groups
            ParameterGroups.AddRange(EncryptIdeParameters.Groups());
        }

        private void LoadValuesFromJson(EncryptParameters parameters)
        {
            // All keys except IdNextActivityTrue come from EncryptIdeParameters.Parameters. The !
            // only suppresses nullable warnings, so missing JSON values are still passed on as
            // null.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue!);
            EventParameters["InputText"].UpdateValue(parameters.InputText!);
            EventParameters["EncryptInputPassword"].UpdateValue(parameters.EncryptInputPassword!);
            EventParameters["EncryptedOutputText"].UpdateValue(parameters.EncryptedOutputText!);
        }
    }
    public static class EncryptIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection result = new ParameterTemplateCollection();
            
            // Template names double as lookup keys in LoadValuesFromJson and as leaf keys in
            // Groups, so all three must stay in step.
            List<ParameterTemplate> parameters =
            [
                new ParameterTemplateEmbeddedVariable(
                    "InputText",
                    InputTypes.EmbeddedVariable,
                    null,
                    "InputText",
                    parentEvent,
                    new ParameterValidationParameters(true)
                    ),
                new ParameterTemplateEmbeddedVariable(
                    "EncryptInputPassword",
                    InputTypes.Password,
                    null,
                    "Encryption key",
                    parentEvent
                    ),
                new ParameterTemplateVariable(
                    "EncryptedOutputText",
                    InputTypes.Output,
                    null,
                    "Encrypted Output Text",
                    "String",
                    parentEvent,
                    validationParameters: new ParameterValidationParameters(true)
                    )
            ];

            result.AddRange(parameters);
            return result;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new();

            // The "In" group holds the plaintext and key, and "Out" holds the ciphertext; each
            // leaf's first argument must equal a template name above.
            ParameterGroup group = new("In", true);
            group.ParameterLeaves.Add(item: new("InputText", "Input Text", "Input Text", true, true));
            group.ParameterLeaves.Add(item: new("EncryptInputPassword", "Encryption key", "Encrypt Input Password", true, true));
            groups.Add(group);

            ParameterGroup group2 = new("Out", true);
            group2.ParameterLeaves.Add(item: new("EncryptedOutputText", "Encrypted Output Text", "Encrypted Output Text", true, true));
            groups.Add(group2);

            return groups;
        }
    }
}
