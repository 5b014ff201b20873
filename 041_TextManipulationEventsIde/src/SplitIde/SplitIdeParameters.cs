/*
 * Builds the editor parameter templates and layout groups for the Split event. Parameters returns
 * five templates keyed by nameof on SplitParameters: three embedded-variable text areas for Text,
 * Delimiter and Position, then two dropdown variables for OutputList and OutputPosition. Groups
 * arranges the same keys under "In", "Options" and "Out". SplitIde calls both methods in its
 * default setup, and it later writes JSON values under these same keys, so a key renamed in one
 * place must match in the others.
 */
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using System;
using System.Collections.Generic;

namespace TextManipulationEventsIde.SplitIde
{
    public class SplitIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection eventParameters = new ParameterTemplateCollection();

            // Text and Delimiter use the six-argument embedded-variable overload with a validation
            // object whose first flag is true. Position uses the five-argument overload and passes
            // no validation object at all. OutputList uses the longest ParameterTemplateVariable
            // overload, with a DropDownItem(false, false), a one-item list of "String", and a true
            // flag before its validation object. OutputPosition uses the shorter overload with
            // "Position" placed before "String".
            List<ParameterTemplate> ls = new List<ParameterTemplate>()
            {
                new ParameterTemplateEmbeddedVariable(
                    nameof(TextManipulationEvents.Split.SplitParameters.Text),
                    InputTypes.TEXTTEXTAREA,
                    null,
                    "Indique el texto donde buscar",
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
                new ParameterTemplateEmbeddedVariable(
                    nameof(TextManipulationEvents.Split.SplitParameters.Delimiter),
                    InputTypes.TEXTTEXTAREA,
                    null,
                    "Indique el caracter por el cual se separará la cadena de texto",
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
                new ParameterTemplateEmbeddedVariable(
                    nameof(TextManipulationEvents.Split.SplitParameters.Position),
                    InputTypes.TEXTTEXTAREA,
                    null,
                    "Indique la posición que desea extraer",
                    parentEvent
                ),

                new ParameterTemplateVariable(
                    nameof(TextManipulationEvents.Split.SplitParameters.OutputList),
                    InputTypes.TEXTDROPDOWNBUTTON,
                    null,
                    "Variable donde guardar la lista resultante",
                    false,
                    null,
                    null,
                    new DropDownItem(false, false),
                    "String",
                    "String",
                    new List<string>{"String"},
                    parentEvent,
                    true,
                    new ParameterValidationParameters(
                        false,
                        false,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        new List<string>{ nameof(TextManipulationEvents.Split.SplitParameters.OutputList), nameof(TextManipulationEvents.Split.SplitParameters.OutputPosition) },
                        null
                    )
                ),
                new ParameterTemplateVariable(
                    nameof(TextManipulationEvents.Split.SplitParameters.OutputPosition),
                    InputTypes.TEXTDROPDOWNBUTTON,
                    null,
                    "Variable donde guardar el elemento indicado en Position",
                    "Position",
                    "String",
                    parentEvent,
                    null,
                    false,
                    new ParameterValidationParameters(
                        false,
                        false,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null,
                        new List<string>{ nameof(TextManipulationEvents.Split.SplitParameters.OutputList), nameof(TextManipulationEvents.Split.SplitParameters.OutputPosition) },
                        null
                    )
                ),

            };


            // Templates are added in list order: Text, Delimiter, Position, OutputList,
            // OutputPosition. Both output templates pass a validation object whose first flag is
            // false, and each carries the same two-name list naming OutputList and OutputPosition
            // in its ninth slot.
            eventParameters.AddRange(ls);

            return eventParameters;
        }

        /// <summary>
        /// Each leaf's first argument is one of the five template keys above. The second argument
        /// is its label, which matches the key here except for Text.
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection pgc = new ParameterGroupCollection();

            ParameterGroup iG = new ParameterGroup("In");
            iG.ParameterLeaves.Add(
               new ParameterGroupLeaf(nameof(TextManipulationEvents.Split.SplitParameters.Text), "Text")
            );

            // This Options group sits between In and Out and holds Delimiter and Position. That
            // gives Split three groups, where Reverse has two.
            ParameterGroup oG = new ParameterGroup("Options");
            oG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Split.SplitParameters.Delimiter), "Delimiter")
            );
            oG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Split.SplitParameters.Position), "Position")
            );
            // Both output keys share this single group, which mirrors the shared name list in
            // their validation settings.
            ParameterGroup outG = new ParameterGroup("Out");
            outG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Split.SplitParameters.OutputList), "OutputList")
            );
            outG.ParameterLeaves.Add(
                new ParameterGroupLeaf(nameof(TextManipulationEvents.Split.SplitParameters.OutputPosition), "OutputPosition")
            );

            // Groups are returned in the order added: In, Options, Out. A new collection is built
            // on each call.
            pgc.Add(iG);
            pgc.Add(oG);
            pgc.Add(outG);
            return pgc;
        }
    }

}
