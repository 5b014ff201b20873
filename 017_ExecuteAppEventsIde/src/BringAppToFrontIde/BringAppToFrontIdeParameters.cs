/*
 * Supplies the bring-app-to-front event's parameter template and its UI grouping. Parameters
 * returns one drop-down variable template bound to the given event, and Groups places a matching
 * leaf in an "Entry Data" group. Both use nameof(BringAppToFrontParameters.VariableName), so the
 * template and the leaf share the key "VariableName".
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using ExecuteAppEvents.BringAppToFront;

namespace ExecuteAppEventsIde.BringAppToFrontIde
{
    public class BringAppToFrontIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection auxList = new ParameterTemplateCollection();

            // The variable template is built from the key, DropDownList input, a prompt text, the
            // string "Application" and the owning event. ParameterValidationParameters(true) is
            // passed as its validation settings.
            List<ParameterTemplate> parameters =
            [
                new ParameterTemplateVariable(
                    nameof(BringAppToFrontParameters.VariableName),
                    InputTypes.DropDownList,
                    null,
                    "Nombre de la variable de la aplicación...",
                    "Application",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(true)
                )
            ];

            auxList.AddRange(parameters);
            return auxList;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection list =
            [
                new ParameterGroup(
                    "Entry Data",
                    true)
                {
                    // The leaf refers to the template through the same nameof key, so renaming the
                    // property on BringAppToFrontParameters changes both together.
                    ParameterLeaves =
                    {
                        new ParameterGroupLeaf(
                            nameof(BringAppToFrontParameters.VariableName),
                            "App variable name",
                            "Name of the app variable",
                            true
                        )
                    }
                }
            ];
            return list;
        }

    }
}
