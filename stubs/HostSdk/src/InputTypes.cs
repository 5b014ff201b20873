// Stand-in for the host SDK's DataModels.InputTypes, written from how the run-time and designer parts use it.
namespace DataModels
{
    /// <summary>The kinds of designer inputs (one enum for the designer and the run-time [InputType] metadata). Several names differ only by case: the callers use all of them.</summary>
    public enum InputTypes
    {
        Text, String, Variable, TextBox, CheckBox, InputText, DropDown, TextArea, Dropdown, Input, DropDownList, ComboBoxStringVariables,
        Selection, Number, Bool, Folder, File, TextBox_VariableCreate, CBText, TextType, DatetimeSelector, Toggle, Hidden, EmbeddedVariable,
        VariableOrTextArea, TEXTDROPDOWNBUTTON, BasicDropDownList, Option, Boolean, VariableTableName, TEXTTEXTAREA, Manual, Editor, CB,
        DatetimeVariable, EditBox, textbox, MultiLineString, DropDownList2, TextOnly, VariableName, Checkbox, PasswordBox, FolderBrowser,
        OpenFolderDialog, AutocompleteMenu, TextBoxAndButton, VariableOutStatic, TextBlock, IntVariable, dropdown, TextOrVar, ComboBoxCustom,
        Select, Output, PlainTextLine, _Path, Folders, Table, Enum, FolderPath, TEXTWITHDROPDOWN, Expression, InputVariableDropDown, Textarea,
        Combobox, Password, DropDownTextBox, _String, TextComponent, TableVariable, DropDownWithOtherOption, Email, Filepath, StringVariable,
        CheckboxSwitch, Check, CompletePath, CompleteRegexParser, Directory, EvaluableString, EventSelector, Filter, FixedMultiline,
        InputCheckBox, InputFolderDropDown, Int, Integer, List, ListDictionary, Mail, Multiline, NUMBER, Numeric, OpenFolderDialogIfTypingFile,
        OtherDefinition, PathInput, PathOrVariableOrStructure, PositionInput, RadioButton, RecordVariableOutputStringCombobox, RegexConstructor,
        RowDeleteComponent, SelectedPath, SingleText, TEXT, Targets, Texts, VariableDropDown, VariableOrStructure, button, checkbox,
        // run-time designer metadata (014 Read)
        TEXTBOX, PASSWORD, SELECTOR_TABLE,
        /// <summary>A file/folder picker whose data is a <see cref="WinExplorerType"/>; the serializers write its FilePaths.</summary>
        WindowsExplorerFileOrFolder,
        // the designer's parameters store these two as WindowsExplorerFileOrFolder (an enum alias would not keep that name in ToString)
        WinExplorer, WinFileExplorer,
    }
}
