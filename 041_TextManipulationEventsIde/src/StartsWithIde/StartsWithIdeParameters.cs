/*
 * Builds the editor parameter templates and layout groups for the StartsWith event. Parameters
 * returns two templates keyed by nameof on StartsWithParameters: Text as a dropdown variable and
 * Text2 as an embedded-variable text area. Groups puts Text under "In" and Text2 under "Options",
 * so no "Out" group is built here. A new collection is created on each call.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.StartsWithIde
{
    public class StartsWithIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection eventParameters = new ParameterTemplateCollection();

            // Text uses the nine-argument ParameterTemplateVariable overload with "String". Text2
            // uses the six-argument embedded-variable overload. Both pass a validation object
            // whose first flag is true and whose other slots are null.
            List<ParameterTemplate> ls = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable(
                    nameof(TextManipulationEvents.StartsWith.StartsWithParameters.Text),
                    InputTypes.TEXTDROPDOWNBUTTON,
                    null,
                    "Indique el texto donde buscar",
                    "String",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        true,
                        false,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null
                    )
                ),
                new ParameterTemplateEmbeddedVariable(
                    nameof(TextManipulationEvents.StartsWith.StartsWithParameters.Text2),
                    InputTypes.TEXTTEXTAREA,
                    null,
                    "Introduzca el texto que quieres buscar",
                    parentEvent,
                    new ParameterValidationParameters(
                        true,
                        false,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null
                    )
                ),
            };


            // Templates go in list order, with Text first and Text2 second.
            eventParameters.AddRange(ls);

            return eventParameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection pgc = new ParameterGroupCollection();

            // The leaf key must equal the template name, and it is built with the same nameof.
            // "Text" is the label.
            ParameterGroup iG = new ParameterGroup("In");
            iG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.StartsWith.StartsWithParameters.Text), "Text")
            );

            // Text2 is the only option, shown under the label "Text to search".
            ParameterGroup oG = new ParameterGroup("Options");
            oG.ParameterLeaves.Add(
              new ParameterGroupLeaf(nameof(TextManipulationEvents.StartsWith.StartsWithParameters.Text2), "Text to search")
            );

            // In is added before Options, and the method returns the groups in that order.
            pgc.Add(iG);
            pgc.Add(oG);
            return pgc;
        }

    }

}
