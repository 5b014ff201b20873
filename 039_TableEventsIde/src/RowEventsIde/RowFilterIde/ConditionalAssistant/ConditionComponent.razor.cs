/*
 * Renders one editable row of a row-filter condition and writes each edit straight into the bound
 * Condition. The row holds an input for the left operand, a grouped operator dropdown, a
 * right-operand input that is left out for operators whose name starts with Is, a trash control
 * that raises OnConditionRemoved and a drag handle that raises OnConditionDragged. Operand changes
 * recompute the red validation flag, and every value change raises OnConditionChanged so the
 * parent can react. The markup is built by hand in BuildRenderTree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IDELibrary.Services;
using IDELibrary.Shared.InputComponents;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using TableEvents.ConditionalParameters;

namespace TableEventsIde.RowEventsIde.RowFilterIde.ConditionalAssistant
{
    /// <summary>
    /// Keeps no copy of the condition values: edits go into the Condition parameter, and the parent
    /// is signalled through three callbacks.
    /// </summary>
    public class ConditionComponent : ComponentBase
    {
        [Inject] public IJSRuntime JSRuntime { get; set; }
        [Inject] public DataIdeService DataIde { get; set; }
        [Parameter] public Condition Condition { get; set; }
        [Parameter] public EventCallback<Condition> OnConditionRemoved { get; set; }
        [Parameter] public EventCallback<Condition> OnConditionDragged { get; set; }
        [Parameter] public EventCallback OnConditionChanged { get; set; }
        [Parameter] public bool ComponentDisabled { get; set; }
        public bool col { get; set; } = false;
        /// <summary>
        /// When true, GetInputAttributes returns attributes that make an input read-only and
        /// unclickable.
        /// </summary>
        public bool disabled { get; set; } = false;
        /// <summary>
        /// Set by OperatorChange while the operands are incomplete; when true and disabled is
        /// false, GetInputAttributes adds a red border.
        /// </summary>
        public bool redValidation { get; set; } = false;

        /// <summary>
        /// Operator names grouped by data type. The dropdown emits each option value as key, colon,
        /// name, for example Numeric:Greater than, so after a dropdown change Condition.Operator
        /// holds that combined form; names beginning with Is make the row hide its right operand.
        /// </summary>
        public Dictionary<string, List<string>> Operators { get; set; } = new Dictionary<string, List<string>>
        {
            {
                "String",
                new List<string> { "Equal", "Distinct", "Contains", "Does not contain", "Starts with", "Ends with", "Greater than", "Less than", "Is empty" }
            },
            {
                "Numeric",
                new List<string> { "Equal", "Different", "Greater than", "Greater than or equal", "Less than", "Less than or equal" }
            },
            {
                "Datetime",
                new List<string>{ "Equal", "Different", "Greater than", "Greater or equal than", "Less than", "Less or equal than" }
            },
            {
                "Boolean",
                new List<string>{ "Is true", "Is false" }
            }
        };

        /// <summary>
        /// These handlers are async void, so the caller does not wait for the awaited callback and
        /// an exception from the parent's handler is not returned to it.
        /// </summary>
        private async void RemoveCondition()
        {
            await OnConditionRemoved.InvokeAsync(Condition);
        }

        /// <summary>
        /// Passes the bound Condition so the parent can tell which row is being dragged.
        /// </summary>
        private async void DragCondition()
        {
            await OnConditionDragged.InvokeAsync(Condition);
        }

        private async void ConditionChange()
        {
            await OnConditionChanged.InvokeAsync();
        }

        /// <summary>
        /// The row is valid only when CondInitial is non-empty and either the operator contains
        /// NULL in any letter case or CondEnd is non-empty. For example CondInitial age, operator
        /// Numeric:Equal and an empty CondEnd set redValidation to true; entering 18 as CondEnd
        /// clears it. The operator dropdown does not call this, so the flag changes only when an
        /// operand changes.
        /// </summary>
        private async void OperatorChange()
        {
            if ((Condition.Operator.ToUpper().Contains("NULL") || (Condition.CondEnd != null && Condition.CondEnd != "")) && (Condition.CondInitial != null && Condition.CondInitial != ""))
                redValidation = false;
            else
                redValidation = true;
        }

        /// <summary>
        /// Stores the chosen option value and forces a re-render, which refreshes the floating
        /// label and shows or hides the right-operand input for the new operator.
        /// </summary>
        private async void ChangeOperatorValue(ChangeEventArgs args)
        {
            Condition.Operator = (string)args.Value!;
            ConditionChange();
            StateHasChanged();
        }

        /// <summary>
        /// Variant taking ChangeEventArgs; the left input in the render tree is wired to
        /// ChangeCondInitialValue2 instead.
        /// </summary>
        private void ChangeCondInitialValue(ChangeEventArgs args)
        {
            Condition.CondInitial = (string)args.Value;
            // Validation is recomputed before the parent is told, so the flag is already current
            // when the change is raised.
            OperatorChange();
            ConditionChange();
        }
        private void ChangeCondInitialValue2(object value)
        {
            Condition.CondInitial = (string)value;
            OperatorChange();
            ConditionChange();
        }

        private void ChangeCondEndValue(ChangeEventArgs args)
        {
            // List operators store the value wrapped in parentheses, so a,b,c becomes (a,b,c); any
            // other operator stores the text unchanged.
            if (Condition.Operator == "IS IN LIST" || Condition.Operator == "IS NOT IN LIST")
            {
                Condition.CondEnd = $"({(string)args.Value})";
            }
            else
            {
                Condition.CondEnd = (string)args.Value;
            }
            OperatorChange();
            ConditionChange();
        }

        /// <summary>
        /// Same rule for the value coming from the right InputComponent; in the list branch the
        /// value is interpolated, so a null becomes (), while the other branch stores null.
        /// </summary>
        private void ChangeCondEndValue2(object value)
        {
            if (Condition.Operator == "IS IN LIST" || Condition.Operator == "IS NOT IN LIST")
            {
                Condition.CondEnd = $"({value})";
            }
            else
            {
                Condition.CondEnd = (string)value;
            }
            OperatorChange();
            ConditionChange();
        }

        /// <summary>
        /// Builds extra HTML attributes for an input: read-only attributes when disabled, otherwise
        /// a red border only while redValidation is set, and an empty dictionary when neither
        /// applies. A disabled input never gets the red border.
        /// </summary>
        private IDictionary<string, object> GetInputAttributes()
        {
            var attributes = new Dictionary<string, object>();

            if (disabled)
            {
                attributes["tabindex"] = -1;
                attributes["readonly"] = true;
                attributes["style"] = "pointer-events: none;";
            }
            else
            {
                if (redValidation)
                {
                    attributes["style"] = $"border: solid 2px red;";
                }
            }

            return attributes;
        }

        /// <summary>
        /// Sequence numbers are fixed literals tied to each call site so the renderer can match
        /// elements between renders; loops reuse the same numbers on every pass, and renumbering or
        /// reordering calls changes how updates are matched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<style>\r\n\r\n    .column-container {\r\n        display: flex;\r\n        /*align-items: center;*/ /* Alinea los elementos verticalmente en el centro */\r\n        /*margin-left: 1rem;*/\r\n    }\r\n\r\n    .brk-condition-input-container {\r\n        display: flex;\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        /*align-items: center;*/\r\n        /* margin-right: 0.625rem;*/ /* Espacio entre el input y el checkbox */\r\n    }\r\n\r\n    .checkbox-label {\r\n        display: flex;\r\n        align-items: center;\r\n        flex-direction: row;\r\n        justify-content: center;\r\n        justify-items: center;\r\n    }\r\n\r\n\r\n    .custom-checkbox {\r\n        transform: scale(0.8); /* Cambia el tamaño del checkbox, ajusta el valor según tus necesidades */\r\n    }\r\n\r\n\r\n    .edit-label {\r\n        transform: scale(0.8); /* Aplica una escala al texto */\r\n        transform-origin: left; /* Ajusta el punto de origen para la escala */\r\n        flex-grow: 1; /* Permite que el texto ocupe todo el espacio disponible a la derecha del checkbox */\r\n    }\r\n\r\n    .brk-button-trash {\r\n        display: none;\r\n    }\r\n\r\n    .dropdown {\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        opacity: 1;\r\n    }\r\n\r\n    .table-row {\r\n        width: 35rem;\r\n        display: grid;\r\n        grid-template-columns: 11rem 8rem 11rem auto auto; /* 5 columnas: 3 primeras ocupan espacio determinado, últimas dos ocupan el tamaño del contenido (auto) */\r\n        align-items: center;\r\n        justify-content: space-between;\r\n    }\r\n\r\n    .svg-container {\r\n        display: flex;\r\n        align-items: center;\r\n    }\r\n\r\n    .svg-containerw svg {\r\n        width: 0.921rem; /* Tamaño del SVG */\r\n        height: 1.063rem;\r\n    }\r\n\r\n    .svg-container img {\r\n        width: 1.875rem; /* Tamaño del SVG */\r\n        height: 1.875rem;\r\n    }\r\n\r\n    .brk-change-pointer {\r\n        cursor: pointer;\r\n    }\r\n\r\n    .brk-textbox-style {\r\n        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);\r\n        border-radius: 2px;\r\n    }\r\n\r\n    .brk-conditional-select-label {\r\n        position: absolute;\r\n        z-index: 2;\r\n        left: 0.5rem;\r\n        top: -0.5rem;\r\n        font-size: 0.6rem;\r\n        /*border: 1px solid black;*/\r\n        background-color: white;\r\n        border-radius: 3px;\r\n        line-height: 1.2;\r\n        padding-left: 0.2rem;\r\n        padding-right: 0.2rem;\r\n    }\r\n\r\n    .brk-select-div {\r\n        position: relative;\r\n    }\r\n\r\n</style>\r\n\r\n");

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "table-row");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "brk-condition-input-container");
            // Left-operand input: changes come back through ChangeCondInitialValue2, and its
            // suggestions are the names of the selected workflow's variables, recomputed on every
            // render.
            builder.OpenComponent<InputComponent>(5);
            builder.AddComponentParameter(6, "Id", (Guid?)Condition.Id);
            builder.AddComponentParameter(7, "ValueChanged", new Action<object>(ChangeCondInitialValue2));
            builder.AddComponentParameter(8, "InputType", "VariableString");
            builder.AddComponentParameter(9, "IsList", false);
            builder.AddComponentParameter(10, "IsTable", false);
            builder.AddComponentParameter(11, "InputValue", Condition.CondInitial);
            builder.AddComponentParameter(12, "Enabled", true);
            builder.AddComponentParameter(13, "VariableOptions", DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables).Select(v => v.Name).ToList());
            builder.CloseComponent();
            builder.CloseElement();

            builder.AddMarkupContent(14, "\r\n\r\n    \r\n    ");

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "brk-select-div");
            // The floating label shows only the translated group, the part before the colon, so
            // Numeric:Greater than is labelled Numeric; it is skipped while no operator is set.
            if (!string.IsNullOrEmpty(Condition.Operator))
            {
                builder.OpenElement(17, "p");
                builder.AddAttribute(18, "class", "brk-conditional-select-label");
                builder.AddContent(19, Translator.Localization.Translate(Condition.Operator.Split(':')[0], "EssentialPackageTranslator", null));
                builder.CloseElement();
            }
            builder.OpenElement(20, "select");
            builder.AddAttribute(21, "class", "dropdown");
            builder.AddAttribute(22, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => ChangeOperatorValue(args)));
            // Selecting by value works because each option value uses the same group:name form
            // that ChangeOperatorValue stores.
            builder.AddAttribute(23, "value", Condition.Operator);
            foreach (string group in Operators.Keys)
            {
                // The optgroup is closed straight away, so the options that follow are siblings of
                // it inside the select rather than nested in it.
                builder.OpenElement(24, "optgroup");
                builder.AddAttribute(25, "label", Translator.Localization.Translate(group, "EssentialPackageTranslator", null));
                builder.CloseElement();
                foreach (string operatorName in Operators[group])
                {
                    builder.OpenElement(26, "option");
                    builder.AddAttribute(27, "value", group + ":" + operatorName);
                    builder.AddContent(28, Translator.Localization.Translate(operatorName, "EssentialPackageTranslator", null));
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(29, "\r\n\r\n    \r\n    ");

            builder.OpenElement(30, "div");
            // Operators whose name begins with Is, namely String:Is empty, Boolean:Is true and
            // Boolean:Is false, take no right operand, so the inner input is omitted; the outer
            // div is still rendered, keeping the grid column in place.
            if (!Condition.Operator.Contains(":Is"))
            {
                builder.OpenElement(31, "div");
                builder.AddAttribute(32, "class", "brk-condition-input-container");
                builder.OpenComponent<InputComponent>(33);
                // Both inputs receive the same Condition.Id.
                builder.AddComponentParameter(34, "Id", (Guid?)Condition.Id);
                builder.AddComponentParameter(35, "ValueChanged", new Action<object>(ChangeCondEndValue2));
                builder.AddComponentParameter(36, "InputType", "VariableString");
                builder.AddComponentParameter(37, "IsList", false);
                builder.AddComponentParameter(38, "IsTable", false);
                builder.AddComponentParameter(39, "InputValue", Condition.CondEnd);
                builder.AddComponentParameter(40, "Enabled", true);
                builder.AddComponentParameter(41, "VariableOptions", DataIde.DataManagementInstance.SelectedWorkflow.GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables).Select(v => v.Name).ToList());
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.AddMarkupContent(42, "\r\n\r\n    \r\n    ");

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "svg-container");
            // The button inside this label is hidden by the brk-button-trash style; since a click
            // on a label reaches its button, clicking the trash icon runs RemoveCondition.
            builder.OpenElement(45, "label");
            builder.AddAttribute(46, "disabled", ComponentDisabled);
            builder.AddAttribute(47, "class", "brk-change-pointer");
            builder.OpenElement(48, "input");
            builder.AddAttribute(49, "type", "button");
            builder.AddAttribute(50, "class", "brk-button-trash");
            builder.AddAttribute(51, "value", "BorrarCondicion");
            builder.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Action(RemoveCondition)));
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n            ");
            builder.AddMarkupContent(54, "<svg xmlns='http://www.w3.org/2000/svg' width='14.733' height='17' viewBox='0 0 14.733 17'><g id='trash' transform='translate(-3.375)'><path id='Trazado_1542' data-name='Trazado 1542' d='M11.918,12.375a.668.668,0,0,1,.668.668v8.016a.668.668,0,0,1-1.336,0V13.043A.668.668,0,0,1,11.918,12.375Zm3.34,0a.668.668,0,0,1,.668.668v8.016a.668.668,0,0,1-1.336,0V13.043A.668.668,0,0,1,15.258,12.375Zm4.008.668a.668.668,0,0,0-1.336,0v8.016a.668.668,0,0,0,1.336,0Z' transform='translate(-4.516 -7.117)' fill='var(--main-bg-color, #324A5E)'></path><path id='Trazado_1543' data-name='Trazado 1543' d='M18.108,3.4a1.133,1.133,0,0,1-1.133,1.133h-.567v10.2A2.267,2.267,0,0,1,14.142,17h-6.8a2.267,2.267,0,0,1-2.267-2.267V4.533H4.508A1.133,1.133,0,0,1,3.375,3.4V2.267A1.133,1.133,0,0,1,4.508,1.133H8.475A1.133,1.133,0,0,1,9.608,0h2.267a1.133,1.133,0,0,1,1.133,1.133h3.967a1.133,1.133,0,0,1,1.133,1.133ZM6.342,4.533,6.208,4.6V14.733a1.133,1.133,0,0,0,1.133,1.133h6.8a1.133,1.133,0,0,0,1.133-1.133V4.6l-.133-.067ZM4.508,3.4V2.267H16.975V3.4Z' transform='translate(0 0)' fill='var(--main-bg-color, #324A5E)' fill-rule='evenodd'></path></g></svg>");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(55, "\r\n    \r\n    ");

            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "disabled", ComponentDisabled);
            builder.AddAttribute(58, "class", "svg-container");
            builder.OpenElement(59, "img");
            builder.AddAttribute(60, "width", "30");
            builder.AddAttribute(61, "height", "30");
            builder.AddAttribute(62, "src", "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAH4AAAB+CAMAAADV/VW6AAAAQlBMVEX///8AAADFxcW5ublNTU38/Pz5+fnt7e1ycnLo6Oh8fHzi4uK1tbUZGRmXl5fPz89fX19DQ0MTExPz8/MfHx+/v78bJSsvAAABD0lEQVRoge3aW7KCMBBF0XTgIkQFn/OfqoX+QXO/TB+r2GsCu6IEAklKAAAAACrrclNZ7jbjx94C9Ee/fjpH1M3OJ6+eY+Kz7PztcXWz9QUwRubH1eDbyHy7HP4hsm52IP87/734ylfP+/SMqz/X9ZSaqHrj1VMaSsBD51YGvz5PvylXNi2nHAAAe/RX2X/tYby0lV3GrdVGV+qvdWbF/cLQXWPqZlevH/Jp46Nf16e4utmkHLwz/PsjMv+4L/L7fsEW//jiS0898cS3HfVNV/zISeIH7ptyuQEAwE5IP6gP5VZ/rbO5naDdTNFuJbGBHoYN9F/Ks4Eex3nJ1B4bUh+aUh8ZS+IDcwAAAAC+5AVRcyKYMbzlYwAAAABJRU5ErkJggg==");
            // Dragging the handle image raises OnConditionDragged; the dragover default is
            // prevented and given an empty handler so the browser lets items be dropped on this
            // element.
            builder.AddAttribute(63, "ondragstart", EventCallback.Factory.Create<DragEventArgs>(this, new Action(DragCondition)));
            builder.AddEventPreventDefaultAttribute(64, "ondragover", true);
            builder.AddAttribute(65, "ondragover", EventCallback.Factory.Create<DragEventArgs>(this, () => { }));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}
