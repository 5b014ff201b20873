/*
 * Runs a modal dialog in which the user sets up a comparison between two columns of a table: the
 * table, the two columns, an operator, a name for the result column, and what to produce when the
 * comparison is true or false. OnInitialized reads the saved values from the parent modal's
 * ParameterTemplateCollection. If the modal's variables include a non-empty DataTable, it switches
 * to dropdowns filled from that table; otherwise it shows free-text inputs. The change handlers
 * update shared static state and per-field border colours. Accept runs Validation and writes the
 * values back into the same collection before closing the modal, while Cancel closes it with the
 * input unchanged.
 */
using CompoundDataModels.Parameters;
using DataModels;
using IDELibrary.Services;
using IDELibrary.Shared.Modal.ModalTemplates;
using IDELibrary.Shared.Modal.Service;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Data;

namespace TableEventsIde.ColEventsIde.CompareColsIde
{
    /// <summary>
    /// Renders its markup by hand in BuildRenderTree instead of a Razor template. Most of the
    /// editable state is static, so it is shared by every instance of this component in the
    /// process, and OnInitialized overwrites it each time the dialog opens.
    /// </summary>
    public class CompareColsAssistant : ComponentBase
    {
        /// <summary>
        /// Resource set name that TranslateLabel passes along with each label key.
        /// </summary>
        private const string TranslatorName = "BasicPackageTranslator";

        /// <summary>
        /// Fixed CSS emitted at the top of the style element. RenderStyles inserts the per-field
        /// border rules after it, and TrailingStyles closes the block.
        /// </summary>
        private const string BaseStyles = """

    .brk-align-right {
        text-align: right;
    }

    .brk-bold-text {
        font-weight: bold;
    }

    .brk-button-dark-gradient {
        background: transparent linear-gradient(180deg, var(--main-button-bg-color-start, #324A5E) 0%, var(--main-button-bg-color-end, #507492) 0%, var(--main-button-bg-color-start, #324A5E) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--main-button-border-color,#405d74);
        opacity: 1;
        color: var(--main-text-color, #FAFAFA);
        padding: 0.375rem;
        margin: 0.125rem;
    }

        .brk-button-dark-gradient:hover {
            background: var(--main-button-bg-color-active,#405d74) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--main-button-border-color-active, #50718b);
        }

    .brk-button-light-gradient {
        background: transparent linear-gradient(180deg, var(--secondary-button-bg-color-start, #F8F8F8) 0%, var(--secondary-button-bg-color-end, #AAB4C1) 100%) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-button-border-color, #AAB4C1);
        opacity: 1;
        padding: 0.375rem;
        margin: 0.125rem;
    }

        .brk-button-light-gradient:hover {
            background: var(--secondary-button-bg-color-active, #A3BD31) 0% 0% no-repeat padding-box;
            border: 0.0625rem solid var(--secondary-button-border-color-active, #8996a8);
        }

    .brk-flex-row-container {
        width: 28.125rem;
        display: flex;
        flex-wrap: wrap;
        align-items: center;
        justify-content: center;
        height: 1.875rem;
    }

        .brk-flex-row-container > .brk-flex-row-item {
            flex: 1 1 auto;
            margin: 0.125rem;
            margin-bottom: 0px;
        }

            .brk-flex-row-container > .brk-flex-row-item > .brk-flex-row-align {
                display: flex;
                flex-wrap: wrap;
                align-items: end;
                justify-content: end;
                align-content: flex-end;
            }

    .brk-comparecols-textbox {
        background: var(--secondary-bg-color, #F8F8F8) 0% 0% no-repeat padding-box;
        border: 0.0625rem solid var(--secondary-border-color, #AAB4C1);
        opacity: 1;
    }

    .brk-comparecols-select {
        width: max-content;
    }

""";

        /// <summary>
        /// CSS emitted after the dynamic border rules. It sizes the dropdown ids and lays out the
        /// one-column, three-columns and operator-column rows used by BuildRenderTree.
        /// </summary>
        private const string TrailingStyles = """

    #dropdown {
        width: 100%;
    }

    #dropdown-2 {
        width: 90%;
    }

    #dropdown-3 {
        width: 60%;
    }

    .one-column {
        width: 45%;
        display: flex;
        align-items: center;
        flex-wrap: wrap;
    }

    .three-columns {
        display: flex;
        align-items: center;
        align-content: center;
        text-align: left;
        justify-content: space-around;
        margin-right: 5%;
    }

    .tablename-colcomparison {
        display: flex;
        justify-content: space-between;
    }

    .operator-column {
        width: 45%;
        display: flex;
        align-items: center;
        justify-content: space-around;
    }

    .brk-container {
        align-content: center;
        font-family: var(--secondary-font-family, Lato);
        font-size: var(--secondary-font-size, min(max(2vh,4px),12px));
        color: var(--secondary-text-color, #2C3E50);
        letter-spacing: 0px;
        height: 100%;
        width: 100%;
        overflow: auto;
        background-color: var(--secondary-bg-color, #F8F8F8);
        padding: 1.25rem;
    }

""";

        /// <summary>
        /// Supplied by the enclosing GenericModal. It carries the input parameter collection, the
        /// variables in scope, and the button and close API.
        /// </summary>
        [CascadingParameter]
        public GenericModal Parent { get; set; }

        /// <summary>
        /// Injected but not read anywhere in this class.
        /// </summary>
        [Inject]
        public DataIdeService DataIde { get; set; }

        /// <summary>
        /// Column names offered in the first-column dropdown. OnInitialized and updateDropTableName
        /// refill it with exactly the same names as Col2names.
        /// </summary>
        public List<string> Col1names = new List<string>();

        public List<string> Col2names = new List<string>();

        /// <summary>
        /// True when at least one table variable with rows exists. It picks dropdowns over text
        /// inputs for the table and column fields.
        /// </summary>
        public static bool onExecution = false;

        /// <summary>
        /// Operator keys in display order. The raw key is stored, and the shown text is the
        /// translation of "Table_" plus the key, for example "Table_&lt;=".
        /// </summary>
        public static List<string> OperatorCompList = new List<string>()
        {
            "==",
            "<>",
            "<",
            "<=",
            ">",
            ">=",
            "Like",
        };

        /// <summary>
        /// Holds one of the DropDownResults keys while the dialog is open. ButAccept maps it to a
        /// column name or to null before storing it.
        /// </summary>
        public static string ResultTrue { get; set; }
        public static string ResultFalse { get; set; }

        /// <summary>
        /// Options for the true and false result dropdowns. Only "Custom" enables the matching
        /// custom text box.
        /// </summary>
        public static List<string> DropDownResults = new List<string>()
        {
        "FirstColumn",
        "SecondColumn",
        "Custom"
        };

        /// <summary>
        /// Table variables from the modal whose DataTable has at least one row. It is cleared on
        /// every initialisation.
        /// </summary>
        public static List<Variable> TableVariables = new List<Variable>();

        /// <summary>
        /// Current form values, static and shared. They are loaded from the parameters or from the
        /// first table, and written back in ButAccept.
        /// </summary>
        public static string TableName { get; set; } = null;
        public static string Column1 { get; set; } = null;
        public static string Column2 { get; set; } = null;
        public static string ResultTrueCustom { get; set; } = null;
        public static string ResultFalseCustom { get; set; } = null;

        /// <summary>
        /// When true, the matching custom result input renders disabled and Validation skips its
        /// emptiness check.
        /// </summary>
        public bool ResultTrueCustomDisabled { get; set; } = true;
        public bool ResultFalseCustomDisabled { get; set; } = true;

        public static string ColumnNameComparison { get; set; } = null;

        /// <summary>
        /// Defaults to "==", the first entry of OperatorCompList. OnInitialized overwrites it from
        /// the parameters only when there is no table to browse.
        /// </summary>
        public static string OperatorComp { get; set; } = OperatorCompList[0];

        /// <summary>
        /// Set to false at the start of each Validation, and returned from it when any field fails.
        /// </summary>
        public static bool error = true;

        /// <summary>
        /// Border colours for each input. "#FF0000" marks a failed field and "#E0E0E0" a valid one.
        /// Validation decides the outcome by comparing these strings, so the exact red value acts
        /// as the error flag.
        /// </summary>
        public string colorValidation_tablename = "#E0E0E0";
        public string colorValidation_columnname1 = "#E0E0E0";
        public string colorValidation_columnname2 = "#E0E0E0";
        public string colorValidation_resulttruecustom = "#E0E0E0";
        public string colorValidation_resultfalsecustom = "#E0E0E0";
        public string colorValidation_columnamecomparison = "#E0E0E0";

        /// <summary>
        /// Loads state for a new dialog. The parent must pass a ParameterTemplateCollection with
        /// the keys read below. The order matters: the table variables are gathered first, because
        /// onExecution decides whether the table and column values come from the parameters or from
        /// the first table.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Both fields are static, so leftovers from an earlier dialog must be reset before
            // scanning.
            TableVariables.Clear();
            onExecution = false;

            // A failed cast throws here, so InputValue must be a ParameterTemplateCollection.
            ParameterTemplateCollection param = (ParameterTemplateCollection)Parent.InputValue;

            for (int i = 0; i < Parent.Variables.Count; i++)
            {
                // The type name is lowercased, so "Table" and "TABLE" both match. The Value is
                // then cast to DataTable without any check.
                if (Parent.Variables[i].Variable.ExpandedType.Name.ToLower() == "table")
                {
                    // Tables with zero rows are skipped. If every table is empty, onExecution
                    // stays false and the text-input layout is used.
                    if (((DataTable)Parent.Variables[i].Variable.Value).Rows.Count > 0)
                    {
                        TableVariables.Add(Parent.Variables[i].Variable);
                        onExecution = true;
                    }
                }
            }

            // The result settings are loaded in both modes, unlike the table and column values
            // below.
            ResultTrue = ((string)param["ResultTrue"].ParameterData);
            ResultTrueCustom = ((string)param["ResultTrueCustom"].ParameterData);
            ResultFalse = ((string)param["ResultFalse"].ParameterData);
            ResultFalseCustom = ((string)param["ResultFalseCustom"].ParameterData);

            // A custom box starts enabled only when it already holds saved text. For example, a
            // saved ResultTrueCustom of "yes" leaves that input enabled.
            ResultTrueCustomDisabled = string.IsNullOrEmpty(ResultTrueCustom);
            ResultFalseCustomDisabled = string.IsNullOrEmpty(ResultFalseCustom); 

            // A missing saved choice falls back to "FirstColumn".
            if (ResultTrue == null)
                ResultTrue = DropDownResults[0];
            if (ResultFalse == null)
                ResultFalse = DropDownResults[0];

            // With no table to browse, the previously saved names are restored into the text
            // inputs.
            if (onExecution == false)
            {
                TableName = ((string)param["TableName"].ParameterData);
                Column1 = ((string)param["ColumnName1"].ParameterData);
                Column2 = ((string)param["ColumnName2"].ParameterData);
                ColumnNameComparison = ((string)param["ColumnNameComparison"].ParameterData);
                OperatorComp = ((string)param["OperatorComp"].ParameterData);
            }
            else
            {
                // In table mode, the first qualifying table is preselected and its column names
                // fill both dropdowns. Column1 and Column2 default to the first column, or to ""
                // when the table has no columns.
                DataTable v = new DataTable();

                Col1names.Clear();
                Col2names.Clear();

                TableName = TableVariables[0].Name;
                v = ((DataTable)TableVariables[0].Value);

                for (int i = 0; i < v.Columns.Count; i++)
                {
                    Col1names.Add(v.Columns[i].ColumnName);
                    Col2names.Add(v.Columns[i].ColumnName);
                }

                // With columns, for example "Id" and "Name", both columns become "Id". Validation
                // would then flag them as equal until the user changes one.
                if (Col1names.Count() > 0)
                {
                    Column1 = Col1names[0];
                }
                else
                {
                    Column1 = "";
                }

                if (Col2names.Count() > 0)
                {
                    Column2 = Col2names[0];
                }
                else
                {
                    Column2 = "";
                }
            }

            // Replaces the modal's buttons with translated Accept and Cancel buttons wired to
            // ButAccept and ButCancel.
            Parent.SetButtons(new List<ButtonParams>()
            {
                new ButtonParams(Translator.Localization.Translate("Accept"), ButAccept, null, null, false, true),
                new ButtonParams(Translator.Localization.Translate("Cancel"), ButCancel, null, null, true, true)
            }); ;
        }

        /// <summary>
        /// Text-input handler for the table name. It clears the red border at once, even if the new
        /// value is empty, and Validation re-checks emptiness on Accept.
        /// </summary>
        private void updateValuesTableName(ChangeEventArgs args)
        {
            TableName = (string)args.Value;

            colorValidation_tablename = "#E0E0E0";

            StateHasChanged();
        }

        /// <summary>
        /// Dropdown handler for the table. It rebuilds both column lists from the TableVariables
        /// entry whose Name matches, then selects the first column in both. Col1names[0] assumes
        /// the chosen table has at least one column.
        /// </summary>
        private void updateDropTableName(ChangeEventArgs args)
        {
            DataTable v = new DataTable();

            Col1names.Clear();
            Col2names.Clear();

            TableName = (string)args.Value;
            for (int i = 0; i < TableVariables.Count; i++)
            {
                if (TableVariables[i].Name == TableName)
                {
                    v = ((DataTable)TableVariables[i].Value);

                    for (int j = 0; j < v.Columns.Count; j++)
                    {
                        Col1names.Add(v.Columns[j].ColumnName);
                        Col2names.Add(v.Columns[j].ColumnName);
                    }
                }
            }
            Column1 = Col1names[0];
            Column2 = Col2names[0];
        }

        /// <summary>
        /// Stores the first column. Both column borders turn red when it equals the second column
        /// and grey otherwise, so a clash is shown before Accept.
        /// </summary>
        private void updateValuesColumnName1(ChangeEventArgs args)
        {
            Column1 = (string)args.Value;

            if (Column1 != Column2)
            {
                colorValidation_columnname1 = "#E0E0E0";
                colorValidation_columnname2 = "#E0E0E0";

            }
            else
            {
                colorValidation_columnname1 = "#FF0000";
                colorValidation_columnname2 = "#FF0000";
            }

            StateHasChanged();
        }

        /// <summary>
        /// Mirror of updateValuesColumnName1 for the second column, using the same equality rule on
        /// both borders.
        /// </summary>
        private void updateValuesColumnName2(ChangeEventArgs args)
        {
            Column2 = (string)args.Value;

            if (Column1 != Column2)
            {
                colorValidation_columnname2 = "#E0E0E0";
                colorValidation_columnname1 = "#E0E0E0";
            }
            else
            {
                colorValidation_columnname1 = "#FF0000";
                colorValidation_columnname2 = "#FF0000";
            }

            StateHasChanged();
        }

        /// <summary>
        /// Stores the custom true value and clears its red border. Emptiness is checked again only
        /// in Validation.
        /// </summary>
        private void updateValuesResultTrueCustom(ChangeEventArgs args)
        {
            ResultTrueCustom = (string)args.Value;

            colorValidation_resulttruecustom = "#E0E0E0";

            StateHasChanged();
        }

        /// <summary>
        /// Stores the custom false value and clears its red border. Emptiness is checked again only
        /// in Validation.
        /// </summary>
        private void updateValuesResultFalseCustom(ChangeEventArgs args)
        {
            ResultFalseCustom = (string)args.Value;

            colorValidation_resultfalsecustom = "#E0E0E0";

            StateHasChanged();
        }

        /// <summary>
        /// Any choice other than "Custom" disables the custom box and drops its text. Choosing
        /// "Custom" enables the box and keeps whatever value it held.
        /// </summary>
        private void updateValuesDropResultTrue(ChangeEventArgs args)
        {
            ResultTrue = (string)args.Value;

            if (ResultTrue != "Custom")
            {
                ResultTrueCustomDisabled = true;
                ResultTrueCustom = null;
            }
            else
            {
                ResultTrueCustomDisabled = false;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Same rule as updateValuesDropResultTrue, applied to the false result.
        /// </summary>
        private void updateValuesDropResultFalse(ChangeEventArgs args)
        {
            ResultFalse = (string)args.Value;

            if (ResultFalse != "Custom")
            {
                ResultFalseCustomDisabled = true;
                ResultFalseCustom = null;
            }
            else
            {
                ResultFalseCustomDisabled = false;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Stores the name of the result column. Its red border is cleared until the next
        /// Validation.
        /// </summary>
        private void updateValuesColumnNameComparison(ChangeEventArgs args)
        {
            ColumnNameComparison = (string)args.Value;

            colorValidation_columnamecomparison = "#E0E0E0";

            StateHasChanged();
        }

        /// <summary>
        /// Closes with an Ok result that carries the original InputValue, so none of the edits made
        /// in the dialog are written back.
        /// </summary>
        public async Task ButCancel()
        {
            Parent.CloseAsync(ModalResult.Ok(Parent.InputValue));
        }

        /// <summary>
        /// Accept handler. On failure it re-renders so the red borders appear and leaves the dialog
        /// open. On success it writes every field into the input collection and closes with that
        /// same collection.
        /// </summary>
        public async Task ButAccept()
        {
            if (!Validation())
            {
                StateHasChanged();
                return;
            }

            ParameterTemplateCollection parameters = (ParameterTemplateCollection)Parent.InputValue;

            parameters["TableName"].UpdateValue(TableName);
            parameters["ColumnName1"].UpdateValue(Column1);
            parameters["ColumnName2"].UpdateValue(Column2);
            parameters["ColumnNameComparison"].UpdateValue(ColumnNameComparison);
            // The value written here is replaced by the mapping further down whenever ResultTrue
            // is one of the three dropdown keys.
            parameters["ResultTrue"].UpdateValue(ResultTrue);
            parameters["ResultTrueCustom"].UpdateValue(ResultTrueCustom);
            parameters["ResultFalseCustom"].UpdateValue(ResultFalseCustom);

            // Result keys are turned into stored values. "FirstColumn" stores Column1's name,
            // "SecondColumn" stores Column2's name, and "Custom" stores null, leaving the text in
            // ResultFalseCustom. For example, "SecondColumn" with Column2 "Price" stores "Price".
            if (ResultFalse == "Custom")
                parameters["ResultFalse"].UpdateValue(null);
            if (ResultFalse == "FirstColumn")
                parameters["ResultFalse"].UpdateValue(Column1);
            if (ResultFalse == "SecondColumn")
                parameters["ResultFalse"].UpdateValue(Column2);

            // The same key-to-value mapping as above, applied to the true result.
            if (ResultTrue == "Custom")
                parameters["ResultTrue"].UpdateValue(null);
            if (ResultTrue == "FirstColumn")
                parameters["ResultTrue"].UpdateValue(Column1);
            if (ResultTrue == "SecondColumn")
                parameters["ResultTrue"].UpdateValue(Column2);  
            
            parameters["OperatorComp"].UpdateValue(OperatorComp);

            // The returned parameters object is the same instance as Parent.InputValue, now
            // updated in place.
            Parent.CloseAsync(ModalResult.Ok(parameters));
        }

        /// <summary>
        /// Recomputes every border colour and returns true only when none is red. The checks run in
        /// order: empty table, column and comparison names fail, an enabled but empty custom box
        /// fails, and two equal non-empty columns fail.
        /// </summary>
        public bool Validation()
        {
            error = false;

            if (string.IsNullOrEmpty(TableName))
            {
                colorValidation_tablename = "#FF0000";
            }
            else
            {
                colorValidation_tablename = "#E0E0E0";
            }

            if (string.IsNullOrEmpty(Column1))
            {
                colorValidation_columnname1 = "#FF0000";
            }
            else
            {
                colorValidation_columnname1 = "#E0E0E0";
            }

            if (string.IsNullOrEmpty(Column2))
            {
                colorValidation_columnname2 = "#FF0000";
            }
            else
            {
                colorValidation_columnname2 = "#E0E0E0";
            }

            // A disabled custom box always passes, whatever its text.
            if (!ResultFalseCustomDisabled && string.IsNullOrEmpty(ResultFalseCustom))
            {
                colorValidation_resultfalsecustom = "#FF0000";
            }
            else
            {
                colorValidation_resultfalsecustom = "#E0E0E0";
            }

            if (!ResultTrueCustomDisabled && string.IsNullOrEmpty(ResultTrueCustom))
            {
                colorValidation_resulttruecustom = "#FF0000";
            }
            else
            {
                colorValidation_resulttruecustom = "#E0E0E0";
            }

            if (string.IsNullOrEmpty(ColumnNameComparison))
            {
                colorValidation_columnamecomparison = "#FF0000";
            }
            else
            {
                colorValidation_columnamecomparison = "#E0E0E0";
            }

            // Runs after the emptiness checks. Equal names such as "Id" and "Id" turn both borders
            // red. Distinct non-empty names reset both to grey. When either name is empty, the red
            // from above is kept.
            if (!string.IsNullOrEmpty(Column1) && !string.IsNullOrEmpty(Column2) && Column1 == Column2)
            {
                colorValidation_columnname1 = "#FF0000";
                colorValidation_columnname2 = "#FF0000";
            }
            else if (!string.IsNullOrEmpty(Column1) && !string.IsNullOrEmpty(Column2) && Column1 != Column2)
            {
                colorValidation_columnname1 = "#E0E0E0";
                colorValidation_columnname2 = "#E0E0E0";
            }

            // Failure is read back from the colour fields, so each check above counts only through
            // the colour it sets.
            if (colorValidation_columnamecomparison == "#FF0000" || colorValidation_columnname1 == "#FF0000" || colorValidation_columnname2 == "#FF0000"
                || colorValidation_resultfalsecustom == "#FF0000" || colorValidation_resulttruecustom == "#FF0000" || colorValidation_tablename == "#FF0000")
            {
                return error;
            }
            return true;
        }

        /// <summary>
        /// Builds the dialog markup by hand. Sequence numbers must stay constant and unique within
        /// this method, because Blazor's diff matches frames by them. The if and else branches use
        /// separate numbers so a mode switch is seen as new elements. Helpers receive one number
        /// and open a region, so their inner numbering can restart at 0.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The style block is rebuilt on each render, and this is how border colour changes
            // from the handlers and Validation reach the page.
            RenderStyles(builder, 0);

            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "brk-container");

            // Header row: table name and result column name labels
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "tablename-colcomparison");
            RenderLabelColumn(builder, 5, "Table_TableName");
            RenderLabelColumn(builder, 6, "Table_NewColumnName");
            builder.CloseElement();

            // Table name and result column name inputs
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "tablename-colcomparison");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "one-column");
            // In text mode the table name is free text. In table mode it becomes a dropdown of the
            // table variable names.
            if (!onExecution)
            {
                builder.OpenElement(11, "input");
                builder.AddAttribute(12, "type", "text");
                builder.AddAttribute(13, "id", "brk-validation-tablename");
                builder.AddAttribute(14, "border-color", colorValidation_tablename);
                builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updateValuesTableName));
                builder.AddAttribute(16, "value", TableName);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(17, "select");
                builder.AddAttribute(18, "id", "dropdown-2");
                builder.AddAttribute(19, "class", "brk-comparecols-textbox brk-comparecols-select");
                builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updateDropTableName));
                // Option values and labels are both the raw variable names.
                RenderOptions(builder, 21, TableVariables.Select(x => x.Name), name => name);
                builder.CloseElement();
            }
            builder.CloseElement();
            RenderTextInput(builder, 22, "brk-validation-columnamecomparison", updateValuesColumnNameComparison, ColumnNameComparison, null);
            builder.CloseElement();

            builder.AddMarkupContent(23, "&nbsp;");

            // Column labels
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "three-columns");
            RenderLabelColumn(builder, 26, "Table_FirstColumn");
            builder.AddMarkupContent(27, "<div class=\"one-column\"><span class=\"brk-bold-text\"></span></div>");
            RenderLabelColumn(builder, 28, "Table_SecondColumn");
            builder.CloseElement();

            // Columns and operator
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "three-columns");
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "one-column");
            if (!onExecution)
            {
                RenderTextInputElement(builder, 33, "brk-validation-columnname1", updateValuesColumnName1, Column1, null);
            }
            else
            {
                builder.OpenElement(34, "select");
                builder.AddAttribute(35, "value", Column1);
                builder.AddAttribute(36, "class", "brk-comparecols-textbox");
                builder.AddAttribute(37, "style", "width: max-content;");
                builder.AddAttribute(38, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updateValuesColumnName1));
                RenderOptions(builder, 39, Col1names, name => name.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "operator-column");
            builder.OpenElement(42, "select");
            builder.AddAttribute(43, "class", "brk-comparecols-textbox");
            // Two-way binding for the operator. CreateBinder writes the chosen value into
            // OperatorComp, and SetUpdatesAttributeName tells the renderer that this onchange
            // updates "value".
            builder.AddAttribute(44, "value", BindConverter.FormatValue(OperatorComp));
            builder.AddAttribute(45, "onchange", EventCallback.Factory.CreateBinder(this, value => OperatorComp = value, OperatorComp));
            builder.SetUpdatesAttributeName("value");
            // Each option's value stays the raw operator key, and only its label is translated.
            RenderOptions(builder, 46, OperatorCompList, op => TranslateLabel("Table_" + op));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "one-column");
            if (!onExecution)
            {
                RenderTextInputElement(builder, 49, "brk-validation-columnname2", updateValuesColumnName2, Column2, null);
            }
            else
            {
                builder.OpenElement(50, "select");
                builder.AddAttribute(51, "value", Column2);
                builder.AddAttribute(52, "class", "brk-comparecols-textbox brk-comparecols-select");
                builder.AddAttribute(53, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, updateValuesColumnName2));
                RenderOptions(builder, 54, Col2names, name => name.ToString());
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(55, "&nbsp;");

            // Result when the comparison is true
            RenderResultLabelRow(builder, 56, "Table_ResultTrue");
            // True-result row: a dropdown of result keys plus a custom text box whose disabled
            // state follows ResultTrueCustomDisabled.
            RenderResultRow(builder, 57, ResultTrue, updateValuesDropResultTrue, "brk-validation-resulttruecustom", updateValuesResultTrueCustom, ResultTrueCustom, ResultTrueCustomDisabled);

            builder.AddMarkupContent(58, "&nbsp;");

            // Result when the comparison is false
            RenderResultLabelRow(builder, 59, "Table_ResultFalse");
            // False-result row, built the same way from the false-side fields and handlers.
            RenderResultRow(builder, 60, ResultFalse, updateValuesDropResultFalse, "brk-validation-resultfalsecustom", updateValuesResultFalseCustom, ResultFalseCustom, ResultFalseCustomDisabled);

            builder.CloseElement();
        }

        /// <summary>
        /// Emits one style element: BaseStyles, then one border rule per validated input using the
        /// current colour fields, then TrailingStyles.
        /// </summary>
        private void RenderStyles(RenderTreeBuilder builder, int sequence)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "style");
            builder.AddMarkupContent(1, BaseStyles);
            RenderBorderRule(builder, 2, "#brk-validation-tablename", colorValidation_tablename, "width: 90%;");
            RenderBorderRule(builder, 3, "#brk-validation-columnname1", colorValidation_columnname1, "width: 100%;");
            RenderBorderRule(builder, 4, "#brk-validation-columnname2", colorValidation_columnname2, "width: 100%;");
            RenderBorderRule(builder, 5, "#brk-validation-resulttruecustom", colorValidation_resulttruecustom, "width: 100%;");
            RenderBorderRule(builder, 6, "#brk-validation-resultfalsecustom", colorValidation_resultfalsecustom, "width: 100%;");
            RenderBorderRule(builder, 7, "#brk-validation-columnamecomparison", colorValidation_columnamecomparison, "width: 90%;");
            // The two dropdown ids reuse the column colours, so a rule is produced for each id.
            RenderBorderRule(builder, 8, "#dropdown-col1", colorValidation_columnname1, "width: 100%;");
            RenderBorderRule(builder, 9, "#dropdown-col2", colorValidation_columnname2, "width: 100%;");
            builder.AddMarkupContent(10, TrailingStyles);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Writes a CSS rule for the selector, with a one-pixel-scale border in the given colour
        /// followed by the extra declarations. The colour is added as text content rather than
        /// markup, between two markup fragments.
        /// </summary>
        private static void RenderBorderRule(RenderTreeBuilder builder, int sequence, string selector, string color, string extra)
        {
            builder.OpenRegion(sequence);
            builder.AddMarkupContent(0, "\n    " + selector + " {\n        border: 0.0625rem solid ");
            builder.AddContent(1, color);
            builder.AddMarkupContent(2, ";\n        " + extra + "\n    }\n");
            builder.CloseRegion();
        }

        /// <summary>
        /// Translates a label key through the static Translator using this component's resource
        /// set.
        /// </summary>
        private static string TranslateLabel(string key)
        {
            return Translator.Localization.Translate(key, TranslatorName, null);
        }

        /// <summary>
        /// Emits a one-column div with a bold span holding the translated label for the key.
        /// </summary>
        private static void RenderLabelColumn(RenderTreeBuilder builder, int sequence, string key)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "one-column");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "brk-bold-text");
            builder.AddContent(4, TranslateLabel(key));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits one option per value. The value attribute keeps the raw string, while the text
        /// function chooses the visible label, such as a translation.
        /// </summary>
        private static void RenderOptions(RenderTreeBuilder builder, int sequence, IEnumerable<string> values, Func<string, string> text)
        {
            builder.OpenRegion(sequence);
            foreach (string value in values)
            {
                builder.OpenElement(0, "option");
                builder.AddAttribute(1, "value", value);
                builder.AddContent(2, text(value));
                builder.CloseElement();
            }
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps RenderTextInputElement in a one-column div so it lines up with the other columns.
        /// </summary>
        private void RenderTextInput(RenderTreeBuilder builder, int sequence, string id, Action<ChangeEventArgs> onChange, string value, bool? disabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "one-column");
            RenderTextInputElement(builder, 2, id, onChange, value, disabled);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits a bold text input wired to the handler. A null disabled emits no disabled
        /// attribute. Blazor leaves out a boolean attribute whose value is false, so false also
        /// yields an enabled input.
        /// </summary>
        private void RenderTextInputElement(RenderTreeBuilder builder, int sequence, string id, Action<ChangeEventArgs> onChange, string value, bool? disabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "id", id);
            builder.AddAttribute(3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChange));
            builder.AddAttribute(4, "class", "brk-bold-text");
            if (disabled.HasValue)
            {
                builder.AddAttribute(5, "disabled", disabled.Value);
            }
            builder.AddAttribute(6, "value", value);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits a label row whose first column holds the translated key and whose other two
        /// columns are empty placeholders for alignment.
        /// </summary>
        private static void RenderResultLabelRow(RenderTreeBuilder builder, int sequence, string key)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "three-columns");
            RenderLabelColumn(builder, 2, key);
            builder.AddMarkupContent(3, "<div class=\"one-column\"></div><div class=\"one-column\"></div>");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits a three-column row: a dropdown of DropDownResults showing the selected key, an
        /// empty operator-width spacer, and the custom text input.
        /// </summary>
        private void RenderResultRow(RenderTreeBuilder builder, int sequence, string selected, Action<ChangeEventArgs> onSelect, string customId, Action<ChangeEventArgs> onCustomChange, string customValue, bool customDisabled)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "three-columns");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "one-column");
            builder.OpenElement(4, "select");
            builder.AddAttribute(5, "value", selected);
            builder.AddAttribute(6, "class", "brk-comparecols-textbox brk-comparecols-select");
            builder.AddAttribute(7, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onSelect));
            RenderOptions(builder, 8, DropDownResults, result => TranslateLabel("Table_" + result));
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(9, "<div class=\"operator-column\"></div>");

            // customDisabled is passed as a bool, so the nullable parameter always has a value
            // here.
            RenderTextInput(builder, 10, customId, onCustomChange, customValue, customDisabled);

            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}
