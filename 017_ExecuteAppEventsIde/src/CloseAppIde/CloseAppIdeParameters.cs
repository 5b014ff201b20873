/*
 * Supplies the close-app event's parameter template and grouping, keyed on
 * CloseAppParameters.VariableProcessName. Parameters returns one drop-down variable template tied
 * to the given event, with validation parameters built with true. Groups places the matching leaf
 * in an "Entry Data" group under the same key.
 */
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;

namespace ExecuteAppEventsIde.CloseAppIde;

public static class CloseAppIdeParameters
{
    public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
    {
        ParameterTemplateCollection auxList = new ParameterTemplateCollection();

        // nameof evaluates to "VariableProcessName", the key the rest of the event uses to find
        // this entry. The string "Application" and the owning event are passed as in the
        // bring-to-front template.
        List<ParameterTemplate> parameters =
        [
            new ParameterTemplateVariable(
                nameof(ExecuteAppEvents.CloseApp.CloseAppParameters.VariableProcessName),
                InputTypes.DropDownList,
                null,
                "Aplicación a cerrar...",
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
                // The leaf's key comes from the same nameof expression, so the template and the
                // group stay in step if the property is renamed.
                ParameterLeaves =
                {
                    new ParameterGroupLeaf(
                        nameof(ExecuteAppEvents.CloseApp.CloseAppParameters.VariableProcessName),
                        "Variable process name",
                        "Name of the variable process",
                        true
                    )
                }
            }
        ];
        return list;
    }

}
