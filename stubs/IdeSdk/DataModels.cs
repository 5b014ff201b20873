// Stand-in for the host designer SDK's DataModels types (InternalEventParameters, InputTypes, DropDownItem, WinExplorerType,
// parameter groups and validation descriptors, designer attributes), written from how the *EventsIde parts call them.
namespace DataModels
{
    /// <summary>Identity of a designer activity: run-time event name, display name, icon (data URI), package and kind.</summary>
    public class InternalEventParameters
    {
        public InternalEventParameters(string name, string displayName, string icon, string packageName, string type)
        {
            Name = name; DisplayName = displayName; Icon = icon; PackageName = packageName; Type = type;
        }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Icon { get; set; }
        public string PackageName { get; set; }
        public string Type { get; set; }
        /// <summary>The activity instance id.</summary>
        public Guid? Id { get; set; }
    }

    /// <summary>The options of a dropdown input.</summary>
    public class DropDownItem
    {
        public DropDownItem(List<string> values, bool isWritable = false, bool includeEmptyValue = false)
        {
            DropDownValues = values ?? new List<string>(); IsWritable = isWritable; IncludeEmptyValue = includeEmptyValue;
        }
        /// <summary>A tree dropdown (its values are filled later).</summary>
        public DropDownItem(bool haveChilds, bool leafSelectable) : this(null)
        {
            HaveChilds = haveChilds; LeafSelectable = leafSelectable;
        }
        public List<string> DropDownValues { get; set; }
        public bool IsWritable { get; set; }
        public bool IncludeEmptyValue { get; set; }
        public bool HaveChilds { get; set; }
        public bool LeafSelectable { get; set; }
    }

    /// <summary>Data of a file/folder picker: the dialog settings and the chosen paths.</summary>
    public class WinExplorerType
    {
        public WinExplorerType(bool folderPicker, bool multiSelect, string filter, string initialDirectory, List<string> filePaths, bool filesOnly)
        {
            FolderPicker = folderPicker; MultiSelect = multiSelect; Filter = filter; InitialDirectory = initialDirectory; FilePaths = filePaths ?? new(); FilesOnly = filesOnly;
        }
        public bool FolderPicker { get; set; }
        public bool MultiSelect { get; set; }
        public string Filter { get; set; }
        public string InitialDirectory { get; set; }
        public List<string> FilePaths { get; set; }
        public bool FilesOnly { get; set; }
    }

    /// <summary>A folder of the designer's image explorer; a new one has no name (the images' root).</summary>
    public class FolderStructure
    {
        public string Name { get; set; }
    }
}

namespace DataModels.Parameters
{
    public enum InOut { In, Out }

    /// <summary>The parameter groups of an activity; indexed by group name (null when missing).</summary>
    public class ParameterGroupCollection : List<ParameterGroup>
    {
        public ParameterGroup this[string groupName] => this.FirstOrDefault(g => g.Name == groupName);
    }

    public class ParameterGroup
    {
        public ParameterGroup(string name, bool expanded = true) { Name = name; Expanded = expanded; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
        public bool AcceptCustomParameters { get; set; }
        public List<ParameterGroupLeaf> ParameterLeaves { get; set; } = new();
    }

    /// <summary>One parameter shown in a group.</summary>
    public class ParameterGroupLeaf
    {
        public ParameterGroupLeaf(string parameterName, string displayName, string description = null, bool Advanced = true, bool Tooltip = true)
        {
            ParameterName = parameterName; DisplayName = displayName; Description = description; this.Advanced = Advanced; this.Tooltip = Tooltip;
        }
        public string ParameterName { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        public bool Advanced { get; set; }
        public bool Tooltip { get; set; }
    }

    /// <summary>Validation descriptor of a parameter (stored only: the stand-in designer checks none of it).</summary>
    public class ParameterValidationParameters
    {
        public ParameterValidationParameters(bool isRequired = false, bool multiLine = false, object validationRules = null, List<string> suffixes = null,
            object incompatibleCharacters = null, List<string> siblingParameters = null, object childrenParameters = null, List<string> list8 = null,
            List<string> list9 = null, List<string> list10 = null, int? minValue = null, int? maxValue = null)
        {
            Required = isRequired; MultiLine = multiLine; ValidationRules = validationRules; Suffixes = suffixes; IncompatibleCharacters = incompatibleCharacters;
            SiblingParameters = siblingParameters; ChildrenParameters = childrenParameters; List8 = list8; List9 = list9; List10 = list10; MinValue = minValue; MaxValue = maxValue;
        }
        public bool Required { get; set; }
        public bool MultiLine { get; set; }
        public object ValidationRules { get; set; }
        public List<string> Suffixes { get; set; }
        public object IncompatibleCharacters { get; set; }
        public List<string> SiblingParameters { get; set; }
        public object ChildrenParameters { get; set; }
        public List<string> List8 { get; set; }
        public List<string> List9 { get; set; }
        public List<string> List10 { get; set; }
        public int? MinValue { get; set; }
        public int? MaxValue { get; set; }
        // object-initializer settings used by the callers
        public bool Mandatory { get; set; }
        public bool IsMandatory { get; set; }
        public bool VariableRequired { get; set; }
        public bool ValidateVariable { get; set; }
        public bool CanManageList { get; set; }
        public bool IsEnabled { get; set; }
        public int MinVal { get; set; }
        public int MinNumericValue { get; set; }
        public int MinimumInputLength { get; set; }
        public List<string> ConditionalMandatory { get; set; }
        public List<string> ParentVariabilityList { get; set; }
        public List<string> ValidationRegexList { get; set; }
        public List<string> PathTypes { get; set; }
        public List<string> Variables { get; set; }
        public List<string> OptionalOptions { get; set; }
        public List<string> AllowedStartingPrefixes { get; set; }
        public List<string> OnLoad { get; set; }
        public List<string> EventsNotIncluded { get; set; }
        public List<string> AllowableVariableTypes { get; set; }
        public Dictionary<string, List<object>> RequiredParameters { get; set; }
        public Dictionary<string, List<object>> ValidationDependencies { get; set; }
    }

    /// <summary>Placeholder: named only in a using alias.</summary>
    public static class StaticMethods { }
}

namespace DataModels.Events
{
    public enum EventIdeType { Event }
}

namespace DataModels.Attributes
{
    using DataModels.Events;

    /// <summary>Alternative to a designer class's _InternalParameters.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class EventIdePropsAttribute : Attribute
    {
        public EventIdePropsAttribute(string name, string displayName, EventIdeType type) { Name = name; DisplayName = displayName; Type = type; }
        public string Name { get; }
        public string DisplayName { get; }
        public EventIdeType Type { get; }
        public string EventPackageName { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CollectionTagsAttribute : Attribute
    {
        public CollectionTagsAttribute(params string[] collections) { Collections = collections; }
        public string[] Collections { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class TagsAttribute : Attribute
    {
        public TagsAttribute(params string[] tags) { Tags = tags; }
        public string[] Tags { get; }
    }
}
