/*
 * Supplies the parameter template and layout group for the list clear step. There is one variable
 * picker, VariableName, limited to type names that allow lists, and it sits in a single "Entry
 * Data" group.
 */
using CompoundDataModels.Parameters;
using CompoundDataModels.Interfaces;
using GlobalVariables;
using System;
using Microsoft.AspNetCore.Components;
using DataModels;
using DataModels.Parameters;
using System.Linq;

namespace ListEventsIde.ClearIde
{
    public static class ClearIdeParameters
    {
        //EVENTS
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Recomputed on every call from Globals.VariableTypes. For example, types A
            // (AllowsList true) and B (false) give ["A"], and only that list is passed to the
            // VariableName template.
            var listTypes = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

            var Parameters = new ParameterTemplateCollection
            {
                //ENTRY DATA
                new ParameterTemplateVariable("VariableName", InputTypes.Variable, null, "Introduzca el nombre de la variable de lista...", null, "String", listTypes, parentEvent, null, true,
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
                        // The leaf key "VariableName" must equal the template name in Parameters
                        // so the group can place that parameter.
                        ParameterLeaves = { new("VariableName", "Variable name", "Name of the list variable", true, true) }
                    }
                ];
        }
    }
}
