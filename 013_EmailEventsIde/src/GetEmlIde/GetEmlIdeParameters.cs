/*
 * Static factory for the two input templates of the GetEml event and the groups that lay them out
 * in the editor. The names in Groups must match the template names in Parameters, because a leaf
 * refers to its parameter only by that string.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using DataModels.Parameters;
using DataModels;

namespace EmailEventsIde.GetEmlIde
{
    public class GetEmlIdeParameters
    {
        /// <summary>
        /// MailVariable is a variable picker limited to variables of type Mail. DownloadPathEml is
        /// a folder input that can embed variables.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new() {
                new ParameterTemplateVariable("MailVariable",InputTypes.Text, null, "Indique nombre de la variable de Email", "Mail",parentEvent),
                new ParameterTemplateEmbeddedVariable("DownloadPathEml", InputTypes.Folder, null, "Seleccione la ruta donde guardar el Eml", parentEvent),
            };

            return parameters;
        }
        /// <summary>
        /// Builds two visible groups, one per parameter: the mail input and the target folder.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection groups = new();
            ParameterGroup parameterGroup1 = new("Entry Data", true);
            parameterGroup1.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", "Name of the variable", true, true));
            ParameterGroup parameterGroup2 = new("Attachment Path folder", true);
            parameterGroup2.ParameterLeaves.Add(new ParameterGroupLeaf("DownloadPathEml","Directory", "Path to the folder where the files will be saved",true,true));
            groups.Add(parameterGroup1);
            groups.Add(parameterGroup2);

            return groups;
        }        
    }

}
