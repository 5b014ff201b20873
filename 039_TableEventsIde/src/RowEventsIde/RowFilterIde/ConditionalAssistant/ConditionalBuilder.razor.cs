/*
 * Renders a ConditionBuilder as a list of groups joined by OR, where each group holds conditions
 * joined by AND. Every group shows its conditions as ConditionComponent children wired to the
 * remove and drag handlers, with an "OR" divider before every group except the first. Each group
 * also has a button that appends an empty condition to it, and a final button adds a new group.
 * Drag and drop is tracked through conditionDragged: a child reports the condition being dragged,
 * and the drop handler on a group's div moves it there if it came from another group. Edits change
 * the passed builder object in place.
 */
using IDELibrary.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using TableEvents.ConditionalParameters;
using Translator;

namespace TableEventsIde.RowEventsIde.RowFilterIde.ConditionalAssistant
{
    public class ConditionBuilderComponent : ComponentBase
    {
        private const string Styles = "<style>\r\n    .horizontal-line {\r\n        display: flex;\r\n        align-items: center;\r\n        width: 100%;\r\n        height: 0.25rem;\r\n        max-height: 0.25rem;\r\n        margin-top: 0.125rem;\r\n        margin-bottom: 0.125rem;\r\n    }\r\n\r\n    .or-line {\r\n        border-bottom: 1px solid black;\r\n        width: 45%;\r\n    }\r\n\r\n    .or-text {\r\n        font-weight: bold;\r\n        padding-left: 1rem;\r\n        padding-right: 1rem;\r\n    }\r\n\r\n    .cond-row {\r\n        margin-top: 0.125rem;\r\n        margin-bottom: 0.125rem;\r\n        /*padding-left: 0.25rem;*/\r\n        /*border-left: 0.063rem solid var(--main-border-color, #405d74);*/\r\n    }\r\n\r\n    .button {\r\n        border: 1px solid black;\r\n        width: 3rem; /* Ancho fijo para los botones */\r\n        text-align: center; /* Centra el texto horizontalmente */\r\n    }\r\n\r\n\r\n\r\n    .brk-conditionbuilder-button-light {\r\n        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;\r\n        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);\r\n        opacity: 1;\r\n        padding: 0.375rem;\r\n        margin-top: 0.125rem;\r\n        margin-bottom: 0.125rem;\r\n        width: 5rem;\r\n    }\r\n\r\n        .brk-conditionbuilder-button-light:hover {\r\n            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;\r\n            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996A8);\r\n        }\r\n\r\n</style>\r\n";

        private const string PlusIcon = "<svg version='1.1' id='plus-symbol' xmlns='http://www.w3.org/2000/svg' xmlns:xlink='http://www.w3.org/1999/xlink' width=\"14.733\" height=\"14.733\" x='0' y='0' viewBox='0 0 490 490' style='enable-background:new 0 0 490 490;' xml:space='preserve'><g><g><g><path d='M227.8,174.1v53.7h-53.7c-9.5,0-17.2,7.7-17.2,17.2s7.7,17.2,17.2,17.2h53.7v53.7c0,9.5,7.7,17.2,17.2,17.2s17.1-7.7,17.1-17.2v-53.7h53.7c9.5,0,17.2-7.7,17.2-17.2s-7.7-17.2-17.2-17.2h-53.7v-53.7c0-9.5-7.7-17.2-17.1-17.2S227.8,164.6,227.8,174.1z'></path><path d='M71.7,71.7C25.5,118,0,179.5,0,245s25.5,127,71.8,173.3C118,464.5,179.6,490,245,490s127-25.5,173.3-71.8C464.5,372,490,310.4,490,245s-25.5-127-71.8-173.3C372,25.5,310.5,0,245,0C179.6,0,118,25.5,71.7,71.7z M455.7,245c0,56.3-21.9,109.2-61.7,149s-92.7,61.7-149,61.7S135.8,433.8,96,394s-61.7-92.7-61.7-149S56.2,135.8,96,96s92.7-61.7,149-61.7S354.2,56.2,394,96S455.7,188.7,455.7,245z' fill='var(--main-bg-color, #324A5E)' fill-rule='evenodd'></path></g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g><g></g></svg>";

        /// <summary>
        /// This must be set before the first render, because BuildRenderTree enumerates its
        /// ConditionGroups without a null check.
        /// </summary>
        [Parameter]
        public ConditionBuilder ConditionBuilder { get; set; }

        [Parameter]
        public EventCallback<ConditionBuilder> ConditionBuilderChanged { get; set; }

        [Parameter]
        public EventCallback<Condition> OnConditionRemoved { get; set; }

        [Parameter]
        public EventCallback<Condition> OnConditionDragged { get; set; }
        

        [Parameter]
        public EventCallback OnConditionChanged { get; set; }

        [Inject]
        public DataIdeService DataIde { get; set; }

        /// <summary>
        /// Holds the condition between drag start and drop. It is null when no drag is pending.
        /// </summary>
        public Condition conditionDragged { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        public void AddGroup()
        {
            ConditionBuilder.AddGroup();
        }

        public void AddCondition(ConditionGroup group)
        {
            // The new condition gets its group back reference at construction, together with three
            // empty strings.
            group.AddCondition(new Condition(group, "", "", ""));
        }

        public void RemoveCondition(Condition condition)
        {
            // Removal goes through the condition's own back reference, so that reference must
            // point at a group of this builder.
            condition.ConditionGroup.RemoveCondition(condition);

            // If the builder is left with no groups, one empty group is added so that the list and
            // its AND button keep rendering.
            if(ConditionBuilder.ConditionGroups.Count == 0)
            {
                ConditionBuilder.AddGroup();

            }
        }

        public void DragConditionHandle(Condition condition)
        {
            conditionDragged = condition;
        }

        public void DropConditionHandle(ConditionGroup conditionGroup)
        {
            // A drop with no drag reported from a child is ignored.
            if (conditionDragged == null) return;

            // The groups are compared by Id. For example, a condition dragged from group A and
            // dropped on group B calls A.MoveCondition(c, B), while a drop back on A moves
            // nothing. In both cases the pending drag is cleared.
            if (conditionDragged.ConditionGroup.Id != conditionGroup.Id)
            {
                conditionDragged.ConditionGroup.MoveCondition(conditionDragged, conditionGroup);

                StateHasChanged();
            }

            conditionDragged = null;
        }

        public void ConditionChangeHandle()
        {
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, Styles);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "style", "height:10rem;overflow-y:auto;");

            // In C# each foreach iteration gets its own condgroup variable, so the drop handler
            // and the AND button in each iteration target their own group.
            foreach (var condgroup in ConditionBuilder.ConditionGroups)
            {
                builder.OpenElement(3, "div");
                builder.AddAttribute(4, "ondrop", EventCallback.Factory.Create<DragEventArgs>(this, () => DropConditionHandle(condgroup)));

                // The divider is shown for any group whose Id differs from the first group's. With
                // three groups, two OR dividers are drawn.
                if (ConditionBuilder.ConditionGroups[0].Id != condgroup.Id)
                {
                    builder.OpenElement(5, "div");
                    builder.AddAttribute(6, "class", "horizontal-line");
                    builder.AddMarkupContent(7, "<div class=\"or-line\"></div>\r\n                    ");
                    builder.OpenElement(8, "span");
                    builder.AddAttribute(9, "class", "or-text");
                    builder.AddContent(10, Localization.Translate("OR", "BasicPackageTranslator"));
                    builder.CloseElement();
                    builder.AddMarkupContent(11, "\r\n                    <div class=\"or-line\"></div>");
                    builder.CloseElement();
                }

                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "cond-row");
                // Each group's conditions scroll inside a fixed 5rem area, and this sits within
                // the outer list, which scrolls at 10rem.
                builder.AddAttribute(14, "style", "height:5rem;overflow-y:auto;");
                foreach (var condition in condgroup.Conditions)
                {
                    builder.OpenComponent<ConditionComponent>(15);
                    builder.AddComponentParameter(16, "Condition", condition);
                    // The remove and drag callbacks run this component's handlers, so moves and
                    // removals are applied to the builder held here.
                    builder.AddComponentParameter(17, "OnConditionRemoved", EventCallback.Factory.Create<Condition>(this, RemoveCondition));
                    builder.AddComponentParameter(18, "OnConditionDragged", EventCallback.Factory.Create<Condition>(this, DragConditionHandle));
                    builder.AddComponentParameter(19, "OnConditionChanged", EventCallback.Factory.Create(this, ConditionChangeHandle));
                    builder.CloseComponent();
                }
                builder.CloseElement();

                builder.AddMarkupContent(20, "\r\n\r\n            ");
                builder.OpenElement(21, "button");
                builder.AddAttribute(22, "class", "brk-conditionbuilder-button-light");
                builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddCondition(condgroup)));
                builder.AddMarkupContent(24, PlusIcon + "\r\n                ");
                builder.AddContent(25, Localization.Translate("RowFilter_AND", "BasicPackageTranslator"));
                builder.CloseElement();
                builder.CloseElement();
            }

            // The OR button sits after all groups and appends a new group to the end of
            // ConditionGroups.
            builder.OpenElement(26, "button");
            builder.AddAttribute(27, "class", "brk-conditionbuilder-button-light");
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AddGroup()));
            builder.AddMarkupContent(29, PlusIcon + "\r\n        ");
            builder.AddContent(30, Localization.Translate("RowFilter_OR", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
        }
    }

}
