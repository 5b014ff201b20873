/*
 * Provides the editor-side description of a decrypt step. DecryptIde carries the step's metadata
 * (names, SVG icon, collections, tags) and fills its editable parameters, while
 * DecryptIdeParameters builds the parameter templates and their display groups. A new step calls
 * LoadActivityParametersDefault, which registers the base flow parameters and then the three
 * decrypt parameters and two groups. A saved step goes through LoadActivityParametersFromJson
 * instead: the base class loads first, the stored JSON is mapped onto DecryptParameters, and each
 * value is written into EventParameters by key, so those keys must match the template names
 * created here.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using CryptographyEvents.Decrypt;
using DataModels;
using DataModels.Parameters;
using EventAuxiliaries;
using Parser;
using System.Collections.Generic;

namespace CryptographyEventsIde.DecryptIde
{
    public class DecryptIde : ParentEventIde
    {
        #region Properties
        /// <summary>
        /// Both name arguments are "Decrypt", and the third argument is a data URI holding a base64
        /// SVG icon; "BasicPackage" and "Event" follow.
        /// </summary>
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters(
            "Decrypt",
            "Decrypt",
            "data:image/svg+xml;base64," +
                    "PD94bWwgdmVyc2lvbj0iMS4wIiBlbmNvZGluZz0idXRmLTgiPz4NCjwhLS0gR2VuZXJhdG9yOiAkJCQvR2VuZXJhbFN0ci8xOTY9QWRvYmUgSWxsdXN0cmF0b3IgMjcuNi4wLCBTVkcgRXhwb3J0IFBsdWctSW4gLiBTVkcgVmVyc2lvbjogNi4wMCBCdWlsZCAwKSAgLS0+DQo8c3ZnIHZlcnNpb249IjEuMSIgaWQ9IkNhcGFfMSIgeG1sbnM9Imh0dHA6Ly93d3cudzMub3JnLzIwMDAvc3ZnIiB4bWxuczp4bGluaz0iaHR0cDovL3d3dy53My5vcmcvMTk5OS94bGluayIgeD0iMHB4IiB5PSIwcHgiDQoJIHZpZXdCb3g9IjAgMCA1MyA1MyIgc3R5bGU9ImVuYWJsZS1iYWNrZ3JvdW5kOm5ldyAwIDAgNTMgNTM7IiB4bWw6c3BhY2U9InByZXNlcnZlIj4NCjxzdHlsZSB0eXBlPSJ0ZXh0L2NzcyI+DQoJLnN0MHtmaWxsOm5vbmU7c3Ryb2tlOiMzMjRBNUU7c3Ryb2tlLXdpZHRoOjM7c3Ryb2tlLW1pdGVybGltaXQ6MTA7fQ0KCS5zdDF7ZmlsbDojMzI0QTVFO30NCjwvc3R5bGU+DQo8Zz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTguOSIgeTE9IjI5LjgiIHgyPSIxOC45IiB5Mj0iNDYiLz4NCgk8bGluZSBjbGFzcz0ic3QwIiB4MT0iMTMuMiIgeTE9IjMwLjMiIHgyPSIyNC40IiB5Mj0iMzAuMyIvPg0KPC9nPg0KPGcgaWQ9InVubG9jay1saW5lIiB0cmFuc2Zvcm09InRyYW5zbGF0ZSgtMi42NjcgLTIuNjY3KSI+DQoJPHBhdGggaWQ9IlRyYXphZG9fMTk4MSIgY2xhc3M9InN0MSIgZD0iTTQyLjUsMy44Yy03LjMsMC4yLTEzLDYuMy0xMywxMy4ydjcuNkgzLjh2MjcuMmMwLDEuOSwxLjUsMy4yLDMuMiwzLjJoMjguNw0KCQljMS45LDAsMy4yLTEuNSwzLjItMy4yVjI0LjVoLTYuM3YtNy42YzAtNS40LDQuMS0xMC4yLDkuNS0xMC4yYzUuNCwwLjIsOS43LDQuOCw5LjUsMTAuMnYxMWMwLDAuOSwwLjYsMS41LDEuNSwxLjUNCgkJYzAuOSwwLDEuNS0wLjQsMS41LTEuM3YtMTFDNTUuNSwxMCw0OS42LDQsNDIuNSwzLjh6IE0zNS44LDI3Ljd2MjRINy4xdi0yNEgzNS44eiIvPg0KPC9nPg0KPC9zdmc+DQo=",
            "BasicPackage",
            "Event"
            );
        /// <summary>
        /// "Encryption" is also listed by the encrypt step, so both steps share that collection.
        /// </summary>
        public IEnumerable<string> _Collections { get; set; } = new List<string>(){
            "Encryption",
            "Decrypt"
        };
        public IEnumerable<string> _Tags { get; set; } = new List<string> {
            "Decrypt"
        };
        #endregion //Properties
        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // Base data is loaded before the decrypt-specific entries are updated below.
            base.LoadActivityParametersFromJson(activity, variables, activities);
            // ActivityParameters holds this step's stored JSON, and DecryptParameters supplies the
            // four values read next.
            var parameters = JsonActivityParser.MapJsonToClass<DecryptParameters>(activity.ActivityParameters);
            LoadValuesFromJson(parameters);
        }
        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is ignored, because both base calls receive false whatever the
            // caller passes.
            base.LoadActivityParametersDefault(false); // General schema data that doesn't change among implementations
            base.LoadActivityFlowParametersDefault(singleInput: true, dualOut: false);

            // IDE parameters
            // Event Parameters
            EventParameters.AddRange(DecryptIdeParameters.Parameters(this));

            // Parameter Groups
            ParameterGroups.AddRange(DecryptIdeParameters.Groups());
        }
        private void LoadValuesFromJson(DecryptParameters parameters)
        {
            // Every key here, except IdNextActivityTrue, is registered by
            // DecryptIdeParameters.Parameters. The ! operator only silences nullable warnings, so
            // a value absent from the JSON reaches UpdateValue as null.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue!);
            EventParameters["InputText"].UpdateValue(parameters.InputText!);
            EventParameters["EncryptInputPassword"].UpdateValue(parameters.EncryptInputPassword!);
            EventParameters["DecryptedOutputText"].UpdateValue(parameters.DecryptedOutputText!);
        }
    }
    public static class DecryptIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection result = new ParameterTemplateCollection();

            // These three template names are also the keys read in LoadValuesFromJson and the leaf
            // keys in Groups, so renaming one means renaming it in all three places.
            List<ParameterTemplate> parameters =
            [
                new ParameterTemplateVariable(
                    "InputText",
                    InputTypes.Output,
                    null,
                    "InputText",
                    "String",
                    parentEvent,
                    validationParameters: new ParameterValidationParameters(true)
                    ),
                new ParameterTemplateEmbeddedVariable(
                    "EncryptInputPassword",
                    InputTypes.Password,
                    null,
                    "Encryption key",
                    parentEvent
                    ),
                new ParameterTemplateVariable(
                    "DecryptedOutputText",
                    InputTypes.Output,
                    null,
                    "Decrypted Output Text",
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

            // The groups are added in order, "In" then "Out", and each leaf's first argument names
            // a template from Parameters.
            ParameterGroup group = new("In", true);
            group.ParameterLeaves.Add(item: new("InputText", "Input Text", "Input Text", true, true));
            group.ParameterLeaves.Add(item: new("EncryptInputPassword", "Encryption key", "Encrypt Input Password", true, true));
            groups.Add(group);

            ParameterGroup group2 = new("Out", true);
            group2.ParameterLeaves.Add(item: new("DecryptedOutputText", "Decrypted Output Text", "Decrypted Output Text", true, true));
            groups.Add(group2);

            return groups;
        }
    }
}
