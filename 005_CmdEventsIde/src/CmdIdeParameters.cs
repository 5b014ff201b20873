/*
 * Builds the editable parameter definitions for the command activity and arranges them into
 * display groups. Parameters returns nine named templates: dropdowns for the command, the save
 * target and the shell, four booleans given false, and two variable-bound fields tied to the
 * owning event. Groups places the same names into In, Specific and Out groups. A name used in one
 * method has to match the key used in the other method and in CmdIde's JSON loading.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;

using DataModels;
using DataModels.Parameters;

using System.Collections.Generic;

namespace CmdEventsIde
{
    public static class CmdIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            var paraCollection = new ParameterTemplateCollection();

            List<ParameterTemplate> parameters =
            [
                new ParameterTemplate("Command", InputTypes.DropDownList, dropDownItem: new DropDownItem(["CD", "MKDIR", "SYSTEMINFO", "CLIP", "COPY", "DEL", "HOSTNAME", "IPCONFIG", "NETSTAT", "PING"], true)),
                new ParameterTemplate("ExecuteCmd", InputTypes.Bool, false),
                new ParameterTemplate("WaitForExit", InputTypes.Bool, false),
                new ParameterTemplate("SaveAsVariable", InputTypes.Bool, false),
                new ParameterTemplate("SaveAs", InputTypes.DropDownList, "Variable", dropDownItem: new DropDownItem(["Variable", "Clipboard"], true)),
                new ParameterTemplate("ExecuteIn", InputTypes.DropDownList, "Cmd", dropDownItem: new DropDownItem(["Cmd","PowerShell"], true)),
                new ParameterTemplate("ShowCmdExecution", InputTypes.Bool, false),
                new ParameterTemplateEmbeddedVariable("Path", parentEvent: parentEvent, placeholder: "Introduzca la ruta del script..."),
                new ParameterTemplateVariable("VariableName", InputTypes.DropDownList, placeholder: "Indique el nombre de la variable a la que asignar valor", parentEvent: parentEvent),
            ];

            paraCollection.AddRange(parameters);

            return paraCollection;
        }

        public static ParameterGroupCollection Groups()
        {
            var collection = new ParameterGroupCollection();

            // Groups refer to parameters by name only. Each leaf's first argument repeats a
            // template name from Parameters, and its third argument is descriptive text, which is
            // null for SaveAs and ExecuteIn.
            var input = new ParameterGroup("In", true);

            input.ParameterLeaves.Add(new("Path", "Path", "Path of script", true));

            var specific = new ParameterGroup("Specific", true);

            specific.ParameterLeaves.Add(new("Command", "Command", "Indicates the command to execute", true));
            specific.ParameterLeaves.Add(new("ExecuteCmd", "Execute cmd", "Indicates if execute command in cmd", false));
            specific.ParameterLeaves.Add(new("WaitForExit", "Wait for exit", "Indicates if wait for exit", true));
            specific.ParameterLeaves.Add(new("SaveAsVariable", "Save as variable", "Indicates if the results is save in a variable", false));
            specific.ParameterLeaves.Add(new("SaveAs", "SaveAs", null, true));
            specific.ParameterLeaves.Add(new("ExecuteIn", "Execute in", null, true));
            specific.ParameterLeaves.Add(new("ShowCmdExecution", "Show cmd execution", "Indicates if the cmd execution is visible", true));

            // Each template from Parameters appears in exactly one group: Path in In, VariableName
            // in Out, and the other seven in Specific.
            var output = new ParameterGroup("Out", true);

            output.ParameterLeaves.Add(new("VariableName", "Variable name", "Variable where the value is stored", true));

            collection.Add(input);
            collection.Add(specific);
            collection.Add(output);

            return collection;
        }
    }
}
