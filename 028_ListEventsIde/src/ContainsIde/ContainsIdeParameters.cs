/*
 * Builds the parameter templates and layout group for the list contains step. It declares a
 * variable picker for the list, limited to list-capable type names, and an Item parameter with
 * text input built as an embedded-variable template. Groups places both under one "Entry Data"
 * group by matching leaf keys to template names.
 */
using System.Linq;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using GlobalVariables;

namespace ListEventsIde.ContainsIde
{
    public static class ContainsIdeParameters
    {
        //EVENTS
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Recomputed on every call; only names of types whose AllowsList is true are kept and
            // passed to the VariableName template.
            var listTypes = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

            // No output template is declared here; only the list and the item are collected.
            var Parameters = new ParameterTemplateCollection
            {
                //ENTRY DATA
                new ParameterTemplateVariable("VariableName", InputTypes.Variable, null, "Introduzca el nombre de la variable de lista...", null, "String", listTypes, parentEvent, null, true,
                    new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
                new ParameterTemplateEmbeddedVariable("Item", InputTypes.Text, null, "Elemento a guardar en la lista...", parentEvent,
                    new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null))
            };

            return Parameters;
        }

        public static ParameterGroupCollection Groups()
        {
            return
                [
                    new("Entry Data", true)
                    {
                        // Leaf keys VariableName and Item must equal the template names above for
                        // the group to place them.
                        ParameterLeaves = { new("VariableName", "Variable name", "Name of the list variable", true, true), new("Item", "Item name", "Item to check on the list", true, true) }
                    }
                ];
        }
    }
}
