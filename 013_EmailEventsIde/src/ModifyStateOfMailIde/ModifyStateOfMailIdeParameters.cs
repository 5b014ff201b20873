/*
 * Static factory for the ModifyStateOfMail inputs: a dropdown of Mail variables and a fixed
 * dropdown of four actions. Groups places each input in its own visible group, referring to it by
 * the same name string.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace EmailEventsIde.ModifyStateOfMailIde
{
    public class ModifyStateOfMailIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new();
            // These four strings are the only choices the Action dropdown offers, and the selected
            // string is what gets stored as the Action value.
            List<string> actions = new() { "Archive", "Delete", "Read", "Unseen" };

            // Named arguments are used here, so the omitted optional parameters keep their
            // defaults.
            List<ParameterTemplate> parametersToCreate = new()
            {
                new ParameterTemplateVariable(
                    name: "MailVariable",
                    inputType: InputTypes.DropDown,
                    placeholder: "Indique nombre de la variable de Email",
                    variableType: "Mail",
                    parentEvent: parentEvent,
                    validationParameters: new (true)
                ),
                new ParameterTemplate(name: "Action", InputTypes.DropDown, canBeVariable:false,dropDownItem: new(actions, false, false)),
        };

            parameters.AddRange(parametersToCreate);

            return parameters;
        }

        /// <summary>
        /// Two groups: the mail input under "Entry Data" and the action under "Actions".
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new();
            ParameterGroup parameterGroup1 = new("Entry Data", true);
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", "Name of the variable", true, true));
            ParameterGroup parameterGroup2 = new("Actions", true);
            parameterGroup2.ParameterLeaves.Add(new ParameterGroupLeaf("Action", "Action", "Action", true, true));
            groups.Add(parameterGroup1);
            groups.Add(parameterGroup2);
            return groups;
        }
    }
}
