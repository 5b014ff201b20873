/*
 * Shows a modal dialog body for editing a row filter's table name, its column selection mode and
 * its condition. On initialization it reads the cascaded GenericModal's input, a
 * ParameterTemplateCollection keyed "Condition", "TableName" and "Column", and works on the
 * Clone() of the stored condition. It also registers Accept and Cancel buttons on that modal.
 * Accept writes the working values back into that same collection and closes with Ok, while Cancel
 * closes with the input left as it was. The rendered form holds a table-variable dropdown, a
 * button that creates a new table variable, a position/name selector and a
 * ConditionBuilderComponent bound to the working condition.
 */
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Parameters;
using DataModels.Types;
using IDELibrary.Core;
using IDELibrary.Services;
using IDELibrary.Shared.InputComponents;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using TableEventsIde.RowEventsIde.RowFilterIde.ConditionalAssistant;
using TableEvents.ConditionalParameters;
using Translator;

namespace TableEventsIde.RowEventsIde.RowFilterIde.ConditionalAssistant
{
    public class ConditionalAssistant:ComponentBase
    {
        private const string Styles = "<style>\r\n\r\n\r\n    .brk-rowfilter-addvariable-button {\r\n        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;\r\n        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);\r\n        opacity: 1;\r\n        font-weight: bold;\r\n        color: var(--secondary-text-color, #2C3E50);\r\n        text-align: center;\r\n        height: 100%;\r\n        aspect-ratio: 1 / 1;\r\n    }\r\n\r\n        .brk-rowfilter-addvariable-button:hover {\r\n            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;\r\n        }\r\n\r\n    .brk-rowfilter-select {\r\n        border-radius: 0;\r\n        border: 0.0625rem solid var(--secondary-border-color);\r\n    }\r\n</style>\r\n\r\n\r\n";

        /// <summary>
        /// Supplied by the enclosing GenericModal. Its InputValue is cast to
        /// ParameterTemplateCollection without a check, so this component only works inside a modal
        /// opened with such a collection, and any other type throws InvalidCastException.
        /// </summary>
        [CascadingParameter]
        GenericModal Parent { get; set; }

        [Inject]
        public DataIdeService DataIde { get; set; }

        /// <summary>
        /// The working condition that is handed to the child builder component and saved by Accept.
        /// </summary>
        public ConditionBuilder ConditionBuilder { get; set; }
        
        /// <summary>
        /// The condition object as it was stored in the "Condition" parameter. It is only read here
        /// during initialization, to produce the working copy.
        /// </summary>
        public ConditionBuilder ConditionBuilderOrigin { get; set; }

        public string TableName;
        /// <summary>
        /// The default is kept when the stored "Column" data is null, because the `??` on the
        /// assignment falls back to the field's current value.
        /// </summary>
        public string Column = "ColumnPosition";

        protected override void OnInitialized()
        {
            base.OnInitialized();

            ParameterTemplateCollection parameterTemplateCollection = (ParameterTemplateCollection)Parent.InputValue;

            ConditionBuilderOrigin = (ConditionBuilder)parameterTemplateCollection["Condition"].ParameterData;

            TableName = (string)parameterTemplateCollection["TableName"].ParameterData;
            // For example, if the stored data is null, Column stays "ColumnPosition", which
            // matches the value of the first option in the select.
            Column = (string)parameterTemplateCollection["Column"].ParameterData ?? Column;

            // The `?.` turns a missing stored condition into null instead of throwing, and the
            // null case is handled just below.
            ConditionBuilder = ConditionBuilderOrigin?.Clone();

            //if condition is null, set default once
            if (ConditionBuilder == null || ConditionBuilder.ConditionGroups.Count == 0)
            {
                // A fresh builder with one group gives the editor a group and an AND button to
                // start from, whether the condition was missing or had no groups.
                ConditionBuilder = new ConditionBuilder();

                ConditionBuilder.AddGroup();
            }
            else
            {
                //if condition is not null, set parent
                foreach (var cg in ConditionBuilder.ConditionGroups)
                {
                    // The back references are re-pointed at the objects of this copy. The child
                    // component removes and moves conditions through condition.ConditionGroup, so
                    // those calls have to reach the working builder.
                    cg.ConditionBuilder = ConditionBuilder;
                    foreach (var cn in cg.Conditions)
                    {
                        cn.ConditionGroup = cg;
                    }
                }
            }

            // The two buttons differ only in their labels, their callbacks and the first boolean
            // flag.
            Parent.SetButtons(new List<ButtonParams>
            {
                new ButtonParams(Localization.Translate("Accept", null), Accept, null, null, false, true),
                new ButtonParams(Localization.Translate("Cancel", null), Cancel, null, null, true, true)
            });

        }

        /// <summary>
        /// Updates the entries of the same collection instance the modal was opened with, then
        /// returns that collection in the Ok result.
        /// </summary>
        public async Task Accept()
        {
            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            parameters["Condition"].UpdateValue(ConditionBuilder);
            parameters["Column"].UpdateValue(Column);
            parameters["TableName"].UpdateValue(TableName);

            Parent.CloseAsync(ModalResult.Ok(parameters));
        }

        /// <summary>
        /// The working ConditionBuilder, Column and TableName are dropped; the caller gets back the
        /// modal's unchanged input.
        /// </summary>
        public async Task Cancel()
        {
            Parent.CloseAsync(ModalResult.Cancel(Parent.InputValue));
        }

        /// <summary>
        /// Only the field changes here; the parameter collection is updated on Accept.
        /// </summary>
        private void UpdateOutputTableName(object newValue) => TableName = (string)newValue;

        /// <summary>
        /// This runs as an Action, so the event's automatic re-render happens at the first await,
        /// before the variable exists. The explicit StateHasChanged afterwards shows the new name.
        /// If AddVariableFromParameter returns false, TableName is left as it was.
        /// </summary>
        private async void AddOutputTableVariable()
        {
            var tableParameter = (ParameterTemplateVariable)((ParameterTemplateCollection)Parent.InputValue)["TableName"];

            if (!await DataIde.AddVariableFromParameter(tableParameter))
                return;

            // The new table name is read back from the parameter template's ParameterData after
            // AddVariableFromParameter has completed.
            TableName = (string)tableParameter.ParameterData;
            StateHasChanged();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, Styles);
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", CssClassMapper.ComposeCCM("modal-container"));

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "style", "margin-top:0.5rem;");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "brk-bold-text");
            builder.AddContent(7, Localization.Translate("Table_TableName", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "brk-rowfilter-table-container");
            builder.AddAttribute(11, "style", "margin-top:0.5rem;display:flex; flex-direction:row;");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "style", "width:95%");
            builder.OpenComponent<DropDownInputComponent>(14);
            builder.AddComponentParameter(15, "ValueChanged", (Action<object>)UpdateOutputTableName);
            builder.AddComponentParameter(16, "InputValue", TableName);
            // Recomputed on every render. It keeps the selected workflow's variables whose
            // ExpandedType name is "table", compared in lower case, so "Table" also matches.
            var tableVariables = DataIde.DataManagementInstance.SelectedWorkflow
                .GetVariablesFromWorkflow(DataIde.DataManagementInstance.Variables)
                .Where(v => v.ExpandedType.Name.ToLower() == "table")
                .Select(v => v.Name)
                .ToList();
            builder.AddComponentParameter(17, "Dropdown", new DropDownItem(tableVariables, false));
            builder.AddComponentParameter(18, "Enabled", true);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n            ");
            builder.OpenElement(20, "div");
            builder.AddAttribute(20, "style", "width:5%;");
            builder.OpenElement(20, "input");
            builder.AddAttribute(20, "class", "brk-rowfilter-addvariable-button");
            builder.AddAttribute(20, "type", "button");
            builder.AddAttribute(20, "value", "+");
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, AddOutputTableVariable));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(21, "\r\n    ");
            builder.OpenElement(22, "div");
            builder.OpenElement(23, "span");
            builder.AddAttribute(24, "class", "brk-bold-text");
            builder.AddContent(25, Localization.Translate("RowFilter_SelectColumnBy", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n        ");
            builder.OpenElement(27, "select");
            builder.AddAttribute(28, "class", "brk-rowfilter-select");
            // The value and onchange attributes together form a two-way binding to Column. The
            // option values below are the same two strings that are offered as defaults in the
            // parameter definition.
            builder.AddAttribute(29, "value", Column);
            builder.AddAttribute(29, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, args => Column = (string)args.Value));
            builder.OpenElement(30, "option");
            builder.AddAttribute(31, "value", "ColumnPosition");
            builder.AddContent(32, Localization.Translate("Column position", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.AddMarkupContent(33, "\r\n            ");
            builder.OpenElement(34, "option");
            builder.AddAttribute(35, "value", "ColumnName");
            builder.AddContent(36, Localization.Translate("Column name", "BasicPackageTranslator"));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(37, "\r\n\r\n    ");
            // No change callback is passed. The child mutates this ConditionBuilder instance in
            // place, and Accept sees those edits through the shared reference.
            builder.OpenComponent<ConditionBuilderComponent>(38);
            builder.AddComponentParameter(39, "ConditionBuilder", ConditionBuilder);
            builder.CloseComponent();
            builder.CloseElement();
        }
    }
}
