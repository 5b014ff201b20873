// Stand-in for the host SDK's DataModels.Parameters attributes (what ParseActivity2 resolves) and designer metadata.
namespace DataModels.Parameters
{
    /// <summary>The property text may hold variable references written {Name}; the resolved value goes into the twin "_X".</summary>
    [AttributeUsage(AttributeTargets.Property)] public class ParameterWithVariablesAttribute : Attribute { }

    /// <summary>Each element of the List&lt;string&gt; may hold variable references.</summary>
    [AttributeUsage(AttributeTargets.Property)] public class ListWithVariablesAttribute : Attribute { }

    /// <summary>The text is the name of a list variable; the twin gets that list.</summary>
    [AttributeUsage(AttributeTargets.Property)] public class VariableWithListParameterAttribute : Attribute { }

    /// <summary>A nested object whose own attributed properties are resolved.</summary>
    [AttributeUsage(AttributeTargets.Property)] public class ClassWithVariablesAttribute : Attribute { }

    /// <summary>A list of nested objects, each resolved.</summary>
    [AttributeUsage(AttributeTargets.Property)] public class ClassListWithVariablesAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class InputTypeAttribute : Attribute
    {
        public InputTypeAttribute(InputTypes inputType) { InputType = inputType; }
        public InputTypes InputType { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class DisplayNameAttribute : Attribute
    {
        public DisplayNameAttribute(string displayName) { DisplayName = displayName; }
        public string DisplayName { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class TableOptionsAttribute : Attribute
    {
        public TableOptionsAttribute(string[] columns, string[] options) { Columns = columns; Options = options; }
        public string[] Columns { get; }
        public string[] Options { get; }
    }
}
