/*
 * Supplies the designer fields for the save-as-EML step. Parameters returns two variable templates
 * bound to parentEvent: a "Mail" variable picker for the message and a "String" path input for the
 * target folder. Groups puts them under "DataEntry" and "Out". The leaf names match the template
 * names, and ExchangeGetEmlIde uses the same names as keys when it restores saved values.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ExchangeEmailEventsIde.ExchangeGetEmlIde;

public class ExchangeGetEmlIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();

        var commonParameters = new List<ParameterTemplate>()
        {
            new ParameterTemplateVariable("MailVariable",InputTypes.DropDownList,null, "Indique nombre de la variable de Email","Mail",parentEvent, validationParameters: new ParameterValidationParameters(true, false)),
            new ParameterTemplateVariable("DownloadPathEml", InputTypes.PathInput, null, "", "String", parentEvent, validationParameters: new ParameterValidationParameters(true, false,null, new List<string>(){"_folderPath"})),
        };

        parameters.AddRange(commonParameters);
        return parameters;
    }
    
    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var group1 = new ParameterGroup("DataEntry", true);
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", null, true, true));

        var group2 = new ParameterGroup("Out", true);
        // Unlike the mail leaf, this one passes only the name and label and leaves the other
        // arguments at their defaults.
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("DownloadPathEml", "Download Path Eml"));

        groups.Add(group1);
        groups.Add(group2);
        return groups;
    }
}
