/*
 * Builds the editor parameter templates and layout groups for the Reverse event. Parameters
 * returns two templates, Text and Output, keyed by nameof on ReverseParameters. Groups places them
 * under "In" and "Out" leaves that use the same keys. ReverseIde calls both methods during default
 * setup and later looks up the same keys when it loads values from JSON.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.ReverseIde
{
    internal class ReverseIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection eventParameters = new ParameterTemplateCollection();

            // Text uses the ParameterTemplateVariable overload with nine arguments. Output uses
            // one with an extra string, "Reversed_Text", placed before "String". Both pass a
            // validation object whose first flag is true and whose remaining slots are null.
            List<ParameterTemplate> ls = new List<ParameterTemplate>()
            {
                new ParameterTemplateVariable(
                    nameof(TextManipulationEvents.Reverse.ReverseParameters.Text),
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
                new ParameterTemplateVariable(
                    nameof(TextManipulationEvents.Reverse.ReverseParameters.Output),
                    InputTypes.TEXTDROPDOWNBUTTON,
                    null,
                    "Indique el nombre de la variable de salida",
                    "Reversed_Text",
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
            };


            // A fresh collection is built on every call, so each event instance gets its own
            // template objects.
            eventParameters.AddRange(ls);

            return eventParameters;
        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection pgc = new ParameterGroupCollection();

            // A leaf's first argument must equal a template key, and here it is built with the
            // same nameof. The second argument is the label text.
            ParameterGroup iG = new ParameterGroup("In");
            iG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Reverse.ReverseParameters.Text), "Text")
            );

            ParameterGroup oG = new ParameterGroup("Out");
            oG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Reverse.ReverseParameters.Output), "Result Variable")
            );

            // Groups are added In then Out, and that is the order in which they are returned.
            pgc.Add(iG);
            pgc.Add(oG);
            return pgc;
        }
    }

}
