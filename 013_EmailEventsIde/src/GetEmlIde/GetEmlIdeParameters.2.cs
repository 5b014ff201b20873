/*
 * Builds the parameter templates and display groups for the GetEml event. There is one template
 * for a mail variable input and one for a directory path output. Each group leaf refers to a
 * template by the same name string, "MailVariable" or "DownloadPathEml", so that string must stay
 * identical in both methods.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;
using System.Collections.Generic;
using EmailEvents.GetEml;
namespace EmailEventsIde.GetEmlIde
{
    public class GetEmlIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection Parameters = new ParameterTemplateCollection ();
            // Mixes named and positional arguments, which C# allows only while each positional
            // argument sits in its declared position.
            List<ParameterTemplate> GetEmlParameters = new List<ParameterTemplate>
            {

                new ParameterTemplateVariable(
                    name: "MailVariable",
                    inputType: InputTypes.Mail,
                    defaultValue: null,
                    placeholder: "Indique nombre de la variable de Email",
                    variableType: "Mail",
                    parentEvent: parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(true)),

                new ParameterTemplateEmbeddedVariable(
                    name: "DownloadPathEml",
                    inputType: InputTypes.Directory,
                    defaultValue: null,
                    placeholder: "",
                    parentEvent: parentEvent,
                    new ParameterValidationParameters(false, false, null, new List<string> { "_folderPath" }))

            };

            // The templates are added to the collection in list order, mail variable first.
            Parameters.AddRange(GetEmlParameters);
            return Parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection Groups = new ParameterGroupCollection();

            ParameterGroup _entryData = new ParameterGroup("Entry Data",true);
            // The first argument is the template name that this leaf points to.
            _entryData.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", "Variable where the value is stored", true, true));

            ParameterGroup _outputData = new ParameterGroup("Output Data", true);
            _outputData.ParameterLeaves.Add(new ParameterGroupLeaf("DownloadPathEml", "Download Path EML", "Download path of the EML", true, true));

            // Entry Data is added before Output Data.
            Groups.Add(_entryData);
            Groups.Add(_outputData);

            return Groups;
        }
    }
}
