/*
 * Builds the four parameter templates and two layout groups for the list concat step.
 * VariableName, VariableName2 and Output are variable pickers that all get the same list of
 * list-capable type names. Duplicates is a plain checkbox template. Groups places the three inputs
 * under "Entry Data" and Output under its own "Output" group, matching leaves to templates by
 * name.
 */
using Microsoft.AspNetCore.Components;
using DataModels;
using CompoundDataModels.Interfaces;
using System;
using CompoundDataModels.Parameters;
using GlobalVariables;
using DataModels.Parameters;
using System.Linq;

namespace ListEventsIde.ConcatIde
{
    public static class ConcatIdeParameters
    {
        //EVENTS
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            // Computed once per call and shared by all three variable templates, so input and
            // output pickers get the same set of type names.
            var listTypes = Globals.VariableTypes.Where(v => v.AllowsList).Select(n => n.Name).ToList();

            // The names given here are the keys that ConcatIde.LoadValuesFromJson indexes, so they
            // must stay in step with it.
            var Parameters = new ParameterTemplateCollection
            {
                //ENTRY DATA
                new ParameterTemplateVariable("VariableName", InputTypes.Variable, null, "Introduzca el nombre de la variable de lista...", null, "String", listTypes, parentEvent, null, true,
                    new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
                new ParameterTemplateVariable("VariableName2", InputTypes.Variable, null, "Introduzca el nombre de la segunda variable de lista...", null, "String", listTypes, parentEvent, null, true,
                    new ParameterValidationParameters(true, false, null, null, null, null, null, null, null, null, null, null)),
                new ParameterTemplate("Duplicates", InputTypes.Checkbox, false, null, false, null, null, null, null),

                //OUTPUT
                new ParameterTemplateVariable("Output", InputTypes.Variable, null, "Introduzca el nombre de la variable de salida...", null, "String", listTypes, parentEvent, null, true,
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
                        // Each leaf key must equal a template name above; per its description,
                        // checking Duplicates keeps duplicates in the result list.
                        ParameterLeaves = { new("VariableName", "Variable name", "Name of the list variable", true, true), new("VariableName2", "Variable name 2", "Name of the second list variable", true, true), new("Duplicates", "Duplicates", "Check to keep duplicates on the result list", true, true) }
                    },
                    new("Output", true)
                    {
                        ParameterLeaves = { new("Output", "Output variable name", "Name of the output list variable", true, true) }
                    }
                ];
        }
    }
}
