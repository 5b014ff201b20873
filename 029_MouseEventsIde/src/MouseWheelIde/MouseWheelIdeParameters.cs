/*
 * Declares the mouse wheel event's three editable parameters, UpDown, ScrollTimes and Interval,
 * and places all of them in one UI group named "In". MouseWheelIde reads these same names as keys
 * when it loads saved values, so the names must stay in step.
 */
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries.EventSelectForms;
using DataModels.Parameters;
using System.Collections.Generic;
using System.Windows.Forms;
using CompoundDataModels.Interfaces;
using DataModels.ModelsExceptions.ParameterException;

namespace MouseEventsIde.MouseWheelIde
{
    public static class MouseWheelIdeParameters
    {
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            List<ParameterTemplate> events = new List<ParameterTemplate>
            {
                new ParameterTemplate("UpDown", InputTypes.Selection, "Up", null, false, null, null, new DropDownItem(new List<string>() { "Up", "Down" }, true, false), null),
                new ParameterTemplateEmbeddedVariable("ScrollTimes", InputTypes.MultiLineString, "0", "Indique el numero de scrolls", parentEvent),
                new ParameterTemplateEmbeddedVariable("Interval", InputTypes.MultiLineString, null, "Indique el intervalo entre clicks del scroll", parentEvent)
            };
            parameters.AddRange(events);
            return parameters;

        }

        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();

            // The three leaves refer to the templates above by name, in the same order.
            ParameterGroup parameterGroupOut = new ParameterGroup("In", true);

            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("UpDown", "Up or down", "Up or down", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("ScrollTimes", "ScrollTimes", "ScrollTimes", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Interval", "Interval", "Interval", true, true));

            parameterGroups.Add(parameterGroupOut);

            return parameterGroups;

        }
    }
}
