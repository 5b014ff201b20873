// Stand-in for the host designer SDK's CompoundDataModels types (IEventIde, ParameterTemplate*, VariableIde),
// written from how the *EventsIde parts call them.
using CompoundDataModels.Interfaces;
using CompoundDataModels.Variables;
using DataModels;
using DataModels.Parameters;
using System.Runtime.InteropServices;

namespace CompoundDataModels.Interfaces
{
    /// <summary>A designer activity.</summary>
    public interface IEventIde
    {
        InternalEventParameters InternalParameters { get; }
    }
}

namespace CompoundDataModels.Variables
{
    /// <summary>A workflow variable as the designer holds it.</summary>
    public class VariableIde
    {
        public VariableIde(Variable variable) { Variable = variable; }
        public Variable Variable { get; set; }
    }
}

namespace CompoundDataModels.Parameters
{
    /// <summary>The parameters of an activity; the name indexer returns null for a missing name.</summary>
    public class ParameterTemplateCollection : List<ParameterTemplate>
    {
        public ParameterTemplate this[string parameterName] => this.FirstOrDefault(p => p.ParameterName == parameterName);
    }

    /// <summary>One designer parameter: its name, input type and value (ParameterData).</summary>
    public class ParameterTemplate
    {
        public ParameterTemplate() { }

        public ParameterTemplate(string name, InputTypes inputType = default, object defaultValue = null, string placeholder = null, bool canBeVariable = false,
            Func<object, object> function = null, object info = null, DropDownItem dropDownItem = null, ParameterValidationParameters validationParameters = null)
        {
            ParameterName = name; ParameterType = inputType; ParameterData = defaultValue; Placeholder = placeholder; CanBeVariable = canBeVariable;
            Function = function; Info = info; Dropdown = dropDownItem; ParameterValidationParameters = validationParameters;
        }

        public string ParameterName { get; set; }
        InputTypes parameterType;
        /// <summary>The input type; the file pickers WinExplorer/WinFileExplorer are kept as WindowsExplorerFileOrFolder.</summary>
        public InputTypes ParameterType
        {
            get => parameterType;
            set => parameterType = value is InputTypes.WinExplorer or InputTypes.WinFileExplorer ? InputTypes.WindowsExplorerFileOrFolder : value;
        }
        public object ParameterData { get; set; }
        public string Placeholder { get; set; }
        public bool CanBeVariable { get; set; }
        public Func<object, object> Function { get; set; }
        public object Info { get; set; }
        public DropDownItem Dropdown { get; set; }
        public ParameterValidationParameters ParameterValidationParameters { get; set; }
        public IEventIde ParentEvent { get; set; }
        /// <summary>Variables the value references, per (workflow, activity), recorded by the 4-argument UpdateValue.</summary>
        public Dictionary<(Guid, Guid), List<VariableIde>> VariableReferences { get; } = new();

        // initializer aliases (033 RegexFindIdeParameters)
        public string Name { get => ParameterName; set => ParameterName = value; }
        public InputTypes InputType { get => ParameterType; set => ParameterType = value; }
        public object DefaultValue { get => ParameterData; set => ParameterData = value; }
        public string Description { get => Placeholder; set => Placeholder = value; }

        public void UpdateValue(object newValue) => ParameterData = newValue;

        public void UpdateValue(object newValue, List<VariableIde> variables, Guid workflowId, Guid activityId)
        {
            ParameterData = newValue;
            var text = newValue is System.Collections.IEnumerable e && newValue is not string ? string.Join("\n", e.Cast<object>()) : newValue?.ToString() ?? "";
            VariableReferences[(workflowId, activityId)] = (variables ?? new()).Where(v => text == v.Variable.Name || text.Contains("{" + v.Variable.Name + "}")).ToList();
        }
    }

    /// <summary>A parameter whose value is a variable name (usually an output variable) of the given variable type(s).</summary>
    public class ParameterTemplateVariable : ParameterTemplate
    {
        public ParameterTemplateVariable() { }

        public ParameterTemplateVariable(string name, InputTypes inputType, object defaultValue = null, string placeholder = null, string variableType = null, IEventIde parentEvent = null,
            DropDownItem dropDownItem = null, bool canBeVariable = false, ParameterValidationParameters validationParameters = null)
            : base(name, inputType, defaultValue, placeholder, canBeVariable, null, null, dropDownItem, validationParameters)
        {
            VariableType = variableType; ParentEvent = parentEvent;
            Dropdown ??= new DropDownItem(null); // the host fills it with the workflow's variables of the type
        }

        public ParameterTemplateVariable(string name, InputTypes inputType, object defaultValue, string placeholder, string tooltip, string variableType, IEventIde parentEvent,
            DropDownItem dropDownItem = null, bool canBeVariable = false, ParameterValidationParameters validationParameters = null)
            : this(name, inputType, defaultValue, placeholder, variableType, parentEvent, dropDownItem, canBeVariable, validationParameters)
        {
            Tooltip = tooltip;
        }

        // defaultValue..variableType are [Optional]: 028 Except/Sort/Add name variableTypes and parentEvent and skip some of them
        public ParameterTemplateVariable(string name, InputTypes inputType, [Optional, DefaultParameterValue(null)] object defaultValue, [Optional, DefaultParameterValue(null)] string placeholder,
            [Optional, DefaultParameterValue(null)] string tooltip, [Optional, DefaultParameterValue(null)] string variableType, List<string> variableTypes, IEventIde parentEvent, DropDownItem dropDownItem = null, bool canBeVariable = false, ParameterValidationParameters validationParameters = null)
            : this(name, inputType, defaultValue, placeholder, tooltip, variableType, parentEvent, dropDownItem, canBeVariable, validationParameters)
        {
            VariableTypes = variableTypes;
        }

        public ParameterTemplateVariable(string name, InputTypes inputType, object defaultValue, string placeholder, bool canBeVariable, Func<object, object> function, object info,
            DropDownItem dropDownItem, string tooltip, string variableType, List<string> variableTypes, IEventIde parentEvent, bool isList, ParameterValidationParameters validationParameters)
            : this(name, inputType, defaultValue, placeholder, tooltip, variableType, variableTypes, parentEvent, dropDownItem, canBeVariable || isList, validationParameters)
        {
            Function = function; Info = info; IsList = isList;
        }

        public string VariableType { get; set; }
        public string Type { get => VariableType; set => VariableType = value; }
        public string Tooltip { get; set; }
        public List<string> VariableTypes { get; set; }
        public bool IsList { get; set; }
    }

    /// <summary>A text/number value that may embed variable references ({Name}).</summary>
    public class ParameterTemplateEmbeddedVariable : ParameterTemplate
    {
        public ParameterTemplateEmbeddedVariable() { }

        public ParameterTemplateEmbeddedVariable(string name, InputTypes inputType = default, object defaultValue = null, string placeholder = null, IEventIde parentEvent = null,
            ParameterValidationParameters validationParameters = null)
            : base(name, inputType, defaultValue, placeholder, true, null, null, null, validationParameters)
        {
            ParentEvent = parentEvent;
        }
    }

    /// <summary>Placeholder: named only in a using alias.</summary>
    public class ParameterTemplateProcedure : ParameterTemplate { }
}
