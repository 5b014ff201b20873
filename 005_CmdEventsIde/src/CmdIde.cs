/*
 * Sets up the IDE side of a command-line activity. Default setup runs the base defaults and the
 * base flow defaults, then adds the templates and groups built by CmdIdeParameters. A saved
 * activity is restored by parsing its JSON into CmdParameters and copying each field into the
 * parameter with the same name. The keys used in the JSON copy must therefore match the template
 * names defined elsewhere.
 */
using CmdEvents;

using CompoundDataModels.Interfaces;

using DataModels;
using DataModels.Parameters;

using EventAuxiliaries;

using Parser;

using System.Collections.Generic;

namespace CmdEventsIde
{
    public class CmdIde : ParentEventIde
    {
        public InternalEventParameters _InternalParameters { get; set; } = new InternalEventParameters("Cmd", "Cmd", "", "BasicPackage", "Event");
        public IEnumerable<string> _Collections { get; set; } = ["Console"];
        public IEnumerable<string> _Tags { get; set; } = ["Type", "Keys", "Command", "Console"];

        public override void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            // The JSON is parsed before the base call, but its values are applied only after that
            // call, so the base loading cannot overwrite them.
            var json = JsonActivityParser.MapJsonToClass<CmdParameters>(activity.ActivityParameters);

            base.LoadActivityParametersFromJson(activity, variables, activities);

            LoadValuesFromJson(json);
        }

        public override void LoadActivityParametersDefault(bool dualOut = true)
        {
            // The dualOut argument is not forwarded here. The base defaults come first, then the
            // flow defaults, and then the command-specific templates and groups are appended.
            base.LoadActivityParametersDefault();
            base.LoadActivityFlowParametersDefault();

            EventParameters.AddRange(CmdIdeParameters.Parameters(this));
            ParameterGroups.AddRange(CmdIdeParameters.Groups());
        }

        private void LoadValuesFromJson(CmdParameters parameters)
        {
            // Every key below except the two next-activity ones matches a template name in
            // CmdIdeParameters.Parameters. Those two are not created there.
            EventParameters["IdNextActivityTrue"].UpdateValue(parameters.IdNextActivityTrue);
            EventParameters["IdNextActivityFalse"].UpdateValue(parameters.IdNextActivityFalse);
            EventParameters["Command"].UpdateValue(parameters.Command);
            EventParameters["ExecuteCmd"].UpdateValue(parameters.ExecuteCmd);
            EventParameters["ExecuteIn"].UpdateValue(parameters.ExecuteIn);
            EventParameters["ShowCmdExecution"].UpdateValue(parameters.ShowCmdExecution);
            EventParameters["WaitForExit"].UpdateValue(parameters.WaitForExit);
            EventParameters["SaveAsVariable"].UpdateValue(parameters.SaveAsVariable);
            EventParameters["SaveAs"].UpdateValue(parameters.SaveAs);
            EventParameters["VariableName"].UpdateValue(parameters.VariableName);
            EventParameters["Path"].UpdateValue(parameters.Path);
        }
    }
}
