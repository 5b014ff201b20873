/*
 * Renders one editable target row: a checkbox bound to Target.Active with a bold label showing
 * Target.TargetType, then a VariableStringInputComponent that edits Target.TargetData. A checkbox
 * change writes Active onto the shared Target object and then notifies the parent through
 * ActiveChangedCallback. Text edits arrive through UpdateData and change TargetData in place, with
 * no callback.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IDELibrary.Shared.InputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SelectorsWebEvents;

namespace SelectorsWebEventsIde.SelectorsWebIde
{
    public class SelectorsWebTarget : ComponentBase
    {
        /// <summary>
        /// Emitted at the start of every render, so each instance of this component adds its own
        /// copy of these style rules to the page.
        /// </summary>
        private const string StyleMarkup =
            "<style>\r\n" +
            "    .brk_selectors_web_target_container{\r\n" +
            "        display: flex;        \r\n" +
            "        margin-top: 0.5rem;\r\n" +
            "    }\r\n" +
            "    .brk-selectors-web-target-label {\r\n" +
            "        display: block;\r\n" +
            "        font-weight: bold;\r\n" +
            "        margin-left: 0.3rem;\r\n" +
            "    }\r\n" +
            "\r\n" +
            "</style>\r\n" +
            "\r\n";

        [Parameter] public Guid Id { get; set; }
        [Parameter] public Target Target { get; set; }
        [Parameter] public List<string> VariableOptions { get; set; }

        [Parameter] public EventCallback<bool> ActiveChangedCallback { get; set; }

        /// <summary>
        /// Called by the input component with its new value; the cast throws if the value is not a
        /// string, while null passes through and clears TargetData.
        /// </summary>
        private void UpdateData(object newValue)
        {
            Target.TargetData = (string)newValue;
        }

        /// <summary>
        /// Active is set before the callback runs, so the parent already sees the updated Target
        /// while it handles the new value.
        /// </summary>
        private async Task ActiveChanged(ChangeEventArgs e) {
            Target.Active = (bool)e.Value;
            await ActiveChangedCallback.InvokeAsync(Target.Active);
        }

        /// <summary>
        /// Sequence numbers are fixed literals so the renderer can match each frame across renders;
        /// reordering or reusing them would make diffing treat elements as new.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, StyleMarkup);

            builder.OpenElement(1, "div");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "brk_selectors_web_target_container");

            builder.OpenElement(4, "input");
            builder.AddAttribute(5, "type", "checkbox");
            // A bool value renders the checked attribute only when it is true.
            builder.AddAttribute(6, "checked", Target.Active);
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, ActiveChanged));
            builder.CloseElement();

            builder.AddMarkupContent(8, "        \r\n    ");

            builder.OpenElement(9, "label");
            builder.AddAttribute(10, "class", "brk-selectors-web-target-label");
            builder.AddContent(11, Target.TargetType);
            builder.CloseElement();

            builder.CloseElement();

            builder.AddMarkupContent(12, "\r\n    ");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "brk-selectors-web-input-container");

            builder.OpenComponent<VariableStringInputComponent>(15);
            builder.AddComponentParameter(16, "Id", (Guid?)Id);
            builder.AddComponentParameter(17, "Placeholder", "Parameter value");
            // Edits come back through UpdateData rather than a two-way binding, so the parent is
            // not told when TargetData changes.
            builder.AddComponentParameter(18, "ValueChanged", new Action<object>(UpdateData));
            builder.AddComponentParameter(19, "InputValue", (object)Target.TargetData);
            builder.AddComponentParameter(20, "Enabled", true);
            builder.AddComponentParameter(21, "VariableOptions", (IEnumerable<string>)VariableOptions);
            builder.CloseComponent();

            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
