/*
 * Describes how the Images event appears in the IDE. Parameters creates one template for each
 * editable ImagesParameters property, with its input type and default. Groups arranges those names
 * into an "In" group and a "Specific" group, and AdvancedEdit supplies a render fragment for the
 * image editor component. ImagesIde calls all three from its default load and appends the results
 * to its own collections.
 */
using System;
using System.Collections.Generic;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels.Parameters;
using Engine.MouseKeyboard;
using ImagesEvents;
using Microsoft.AspNetCore.Components;
using InputTypes = DataModels.InputTypes;

namespace ImagesEventsIde
{
    /// <summary>
    /// Class is used to return the visual parameter list that determines how the event appears in the IDE
    /// </summary>
    public static class ImagesIdeParameters
    {
        /// <summary>
        /// Method to retrieve the list of parameters that will display in the IDE
        /// </summary>
        /// <returns></returns>
        public static ParameterTemplateCollection Parameters(IEventIde parentEvent)
        {
            ParameterTemplateCollection response = new();

            // Embedded-variable templates take string defaults and need the owning event, while
            // plain templates take typed defaults. For example, TimeOut starts as "5000" but
            // MovementDelay starts as the int 0. ImageIds is the only template here whose last
            // argument is true.
            List<ParameterTemplate> magicParameters = new()
            {
                new ParameterTemplate(nameof(ImagesParameters.CheckImageNotFound), InputTypes.CheckBox, false, null, false),
                new ParameterTemplateEmbeddedVariable(nameof(ImagesParameters.TimeOut), InputTypes.IntVariable, "5000", "0", parentEvent),
                new ParameterTemplate(nameof(ImagesParameters.MoveToImage), InputTypes.CheckBox, true, null, false),
                new ParameterTemplate(nameof(ImagesParameters.MousePress), InputTypes.CheckBox, false, null, false),
                new ParameterTemplate(nameof(ImagesParameters.MouseRelease), InputTypes.CheckBox, false, null, false),
                new ParameterTemplate(nameof(ImagesParameters.Click), InputTypes.CheckBox, false, null, false),
                new ParameterTemplate(nameof(ImagesParameters.Button), InputTypes.Enum, MouseEngine.MOUSE_BUTTONS.LEFT, null, false),
                new ParameterTemplateEmbeddedVariable(nameof(ImagesParameters.ClickCount), InputTypes.IntVariable, "0", "0", parentEvent),
                new ParameterTemplateEmbeddedVariable(nameof(ImagesParameters.Interval), InputTypes.IntVariable, "0", "0", parentEvent),
                new ParameterTemplate(nameof(ImagesParameters.MovementDelay), InputTypes.Int, 0, null, false),
                new ParameterTemplate(nameof(ImagesParameters.ImageIds), InputTypes.Enum, new List<Guid?>(), null, true),
            };
            // Templates are added in the order of the list above, and that order is the one Groups
            // repeats.
            response.AddRange(magicParameters);
            return response;
        }

        /// <summary>
        /// Method to retrieve the parameter groups that will display in the IDE
        /// </summary>
        /// <returns></returns>
        public static DataModels.Parameters.ParameterGroupCollection Groups()
        {
            DataModels.Parameters.ParameterGroupCollection response = new();
            // Every template name appears again as a leaf in this group, in the same order as
            // Parameters. These leaf names are plain strings, so renaming a template has to be
            // repeated here as well.
            ParameterGroup generalGroup = new("In", false);
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("CheckImageNotFound", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("TimeOut", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("MoveToImage", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("MousePress", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("MouseRelease", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Click", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Button", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ClickCount", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("Interval", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("MovementDelay", "-", "", false, true));
            generalGroup.ParameterLeaves.Add(new ParameterGroupLeaf("ImageIds", "-", "", false, true));

            // This second group holds only one leaf, and its constructor flag is true where the
            // "In" group's is false.
            ParameterGroup specificGroup = new("Specific", true);
            // CheckImageNotFound is listed a second time here, with a readable label and a
            // description saying the event returns false while the image is still on screen.
            specificGroup.ParameterLeaves.Add(new ParameterGroupLeaf("CheckImageNotFound", "Wait for image to dissapear", "Returns false while the image is still in screen.", true, true));

            // The groups go into the collection "In" first and "Specific" second.
            response.Add(generalGroup);
            response.Add(specificGroup);

            return response;
        }

        /// <summary>
        /// Build the special component used to edit the images collection
        /// </summary>
        /// <returns></returns>
        public static RenderFragment AdvancedEdit() => builder =>
        {
            // Opens ImagesEditorComponent at sequence 0 with no attributes. The CloseComponent
            // call below must pair with this open to keep the render tree balanced.
            builder.OpenComponent(0, typeof(ImagesEditorComponent));
            builder.CloseComponent();
        };
    }
}
