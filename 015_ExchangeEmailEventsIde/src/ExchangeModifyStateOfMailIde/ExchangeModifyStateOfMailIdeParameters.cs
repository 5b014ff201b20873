/*
 * Supplies the designer fields for the mail-state step. Parameters builds two input templates: a
 * picker for a "Mail" variable bound to parentEvent, and an Action drop-down with the fixed
 * choices Archive, Delete, Read and Unseen. Groups puts each one in its own titled group, "Entry
 * Data" and "Actions", using the same names "MailVariable" and "Action" for the leaves.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ExchangeEmailEventsIde.ExchangeModifyStateOfMailIde;

public class ExchangeModifyStateOfMailIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        var parameters = new ParameterTemplateCollection();
        // The four choices reach the DropDownItem in this order. Each call builds a new list, and
        // a new collection to hold it.
        var actions = new List<string>()
        {
            "Archive",
            "Delete",
            "Read",
            "Unseen"

        };


        var commonParameters = new List<ParameterTemplate>()
        {
            new ParameterTemplateVariable("MailVariable", InputTypes.DropDownList, null, "Indique nombre de la variable de Email","Mail", parentEvent, validationParameters: new ParameterValidationParameters(true, false)),
            new ParameterTemplate("Action", InputTypes.DropDownList, dropDownItem: new DropDownItem(actions, false, false)),
        };

        parameters.AddRange(commonParameters);
        return parameters;
    }
    
    public static ParameterGroupCollection Groups()
    {
        var groups = new ParameterGroupCollection();

        var group1 = new ParameterGroup("Entry Data", true);
        group1.ParameterLeaves.Add(new ParameterGroupLeaf("MailVariable", "Mail Variable", "Name of the variable", true,
            true));

        var group2 = new ParameterGroup("Actions", true);
        group2.ParameterLeaves.Add(new ParameterGroupLeaf("Action", "Action", "Action", true, true));
        

        groups.Add(group1);
        groups.Add(group2);
        return groups;
    }
}
