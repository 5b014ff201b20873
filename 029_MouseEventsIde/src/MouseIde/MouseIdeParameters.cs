/*
 * Declares the editable parameters of the mouse event and arranges them into two UI groups,
 * "Movement" and "Click". Parameters returns the templates with their defaults, and Groups returns
 * leaves that refer to those templates by name. The Position template carries SelectPosition as
 * its picker callback. That callback hides the first open form, shows a modal coordinate-selection
 * dialog, and returns the dialog's coordinate string.
 */
using CompoundDataModels.Parameters;
using DataModels;
using EventAuxiliaries.EventSelectForms;
using DataModels.Parameters;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CompoundDataModels.Interfaces;
using DataModels.ModelsExceptions.ParameterException;
using SelectCoordinates;

namespace MouseEventsIde.MouseIde
{
    public static class MouseIdeParameters
    {
        /// <summary>
        /// The template names here are the keys MouseIde reads and writes, so renaming one breaks
        /// its lookups there. parentEvent is passed only to the two embedded-variable templates.
        /// </summary>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection parameters = new ParameterTemplateCollection();

            // Position defaults to "0;0", the same "X;Y" format that MouseIde splits into
            // PositionX and PositionY. ClickCount defaults to "1" and Interval to null. Both are
            // multi-line strings rather than numbers.
            List<ParameterTemplate> events = new List<ParameterTemplate>
            {
                new ParameterTemplate("Move", InputTypes.CheckBox, false),
                new ParameterTemplate("AbsolutePosition", InputTypes.CheckBox ,false),
                new ParameterTemplate("Position",InputTypes.PositionInput,"0;0","0;0",false,(Func<object, object>)SelectPosition),
                new ParameterTemplate("Delay",InputTypes.Number,0,"Indique el retardo entre clicks"),
                new ParameterTemplate("Click",InputTypes.CheckBox ,false),
                new ParameterTemplate("ButtonPress",InputTypes.CheckBox ,false),
                new ParameterTemplate("ButtonRelease",InputTypes.CheckBox,false),
                new ParameterTemplate("Button",InputTypes.Selection,"LEFT_BUTTON",null,false,null,null,new DropDownItem(new List<string>() { "LEFT_BUTTON", "RIGHT_BUTTON", "CENTRAL_BUTTON" }, false, false)),
                new ParameterTemplateEmbeddedVariable("ClickCount", InputTypes.MultiLineString, "1", "Indique el numero de clicks", parentEvent),
                new ParameterTemplateEmbeddedVariable("Interval", InputTypes.MultiLineString, null, "Indique el intervalo entre clicks", parentEvent),
            };

            parameters.AddRange(events);



            return parameters;

        }

        /// <summary>
        /// Each leaf's first argument must equal a template name from Parameters. The groups are
        /// added in order, "Movement" then "Click".
        /// </summary>
        public static ParameterGroupCollection Groups()
        {
            ParameterGroupCollection parameterGroups = new ParameterGroupCollection();


            ParameterGroup parameterGroupOut2 = new ParameterGroup("Movement", true);

            parameterGroupOut2.ParameterLeaves.Add(new ParameterGroupLeaf("Move", "Move", "Indicates whether the mouse has to move", true, true));
            parameterGroupOut2.ParameterLeaves.Add(new ParameterGroupLeaf("AbsolutePosition", "Absolute position", "Indicates whether the mouse will move to a specific position of the screen or a cercatin amount relative to its actual opsition", true, true));
            parameterGroupOut2.ParameterLeaves.Add(new ParameterGroupLeaf("Position", "Position", "Mouse coordinates", true, true));
            parameterGroupOut2.ParameterLeaves.Add(new ParameterGroupLeaf("Delay", "Delay", "Indicates the time it will take the pointer to move to the destined position", true, true));

            ParameterGroup parameterGroupOut = new ParameterGroup("Click", true);

            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Click", "Click", "Indicates whether the mouse will perform a click", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("ButtonPress", "Press", "Indicates whether the button will stay pressed after the activity", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("ButtonRelease", "Release", "Indicates whether the button will be released after the activity", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Button", "Button", "Indicates which button will perform the click", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("ClickCount", "Click count", "Indicates the amount of clicks to perform", true, true));
            parameterGroupOut.ParameterLeaves.Add(new ParameterGroupLeaf("Interval", "Interval", "Indicates the time to wait between clicks", true, true));


            parameterGroups.Add(parameterGroupOut2);
            parameterGroups.Add(parameterGroupOut);

            return parameterGroups;

        }

        /// <summary>
        /// The value passed in is not read. The result is whatever coordinate string the dialog
        /// produced.
        /// </summary>
        public static object SelectPosition(object InputComponent)
        {
            return SelectPositionOpenFormAsync(InputComponent);
        }

        private static object SelectPositionOpenFormAsync(object coordinates)
        {
            // The first open form is hidden while the picker dialog is up and made visible again
            // after the dialog closes.
            FormCollection forms = Application.OpenForms;
            if (forms != null)
            {
                forms[0].Visible = false;
            }
            SelectCoordinatesForm selectCoordindatesForm = new SelectCoordinatesForm();
            // ShowDialog blocks until the picker closes. CoordinatesString is read before Dispose,
            // so the value is taken while the form still exists.
            selectCoordindatesForm.ShowDialog();
            coordinates = selectCoordindatesForm.CoordinatesString;
            selectCoordindatesForm.Dispose();

            forms[0].Visible = true;
            return coordinates;
        }
    }
}
