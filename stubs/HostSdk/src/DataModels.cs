// Stand-in for the host SDK's DataModels core types (Variable, VariableType, BaseActivity, ActivityResult, ScreenCaptureParameters).
using System.Collections;
using System.Data;

namespace DataModels
{
    public class Variable
    {
        private string _type;

        public Variable() { }

        public Variable(string name, VariableType expandedType, object value, bool isInternal = false, bool isList = false, bool isTable = false)
        {
            Name = name; ExpandedType = expandedType; Value = value; IsInternal = isInternal; IsList = isList; IsTable = isTable;
        }

        public string Name { get; set; }
        public object Value { get; set; }
        public VariableType ExpandedType { get; set; }
        public bool IsList { get; set; }
        public bool IsTable { get; set; }
        public bool IsInternal { get; set; }
        public string Type { get => _type ?? ExpandedType?.Name; set => _type = value; }
        public List<Guid> WorkflowScopes { get; set; } = new List<Guid>();

        public override string ToString() => $"{Name} ({Type}) = {Value}";
    }

    public class VariableType
    {
        public VariableType() { }

        public VariableType(string name, Type dotnetType, string packageName = "Host", bool allowsList = true)
        {
            Name = name; DotnetType = dotnetType; PackageName = packageName; AllowsList = allowsList;
        }

        // Flags 3, 4 and 8 have no meaning the callers show; they are only stored.
        public VariableType(string name, string packageName, bool isTable, bool isList, bool allowsList, object defaultValue, Type dotnetType, bool isInternal)
        {
            Name = name; PackageName = packageName; IsTable = isTable; IsList = isList; AllowsList = allowsList; DefaultValue = defaultValue; DotnetType = dotnetType; IsInternal = isInternal;
        }

        public string Name { get; set; }
        public string PackageName { get; set; }
        public bool IsTable { get; set; }
        public bool IsList { get; set; }
        public bool AllowsList { get; set; } = true;
        public object DefaultValue { get; set; }
        public Type DotnetType { get; set; }
        public bool IsInternal { get; set; }
        public Type DotnetCollectionType => DotnetType == null ? null : typeof(List<>).MakeGenericType(DotnetType);

        // A type equals another type of the same name, and also the string of its name.
        public override bool Equals(object obj) => obj switch
        {
            VariableType t => string.Equals(Name, t.Name, StringComparison.Ordinal),
            string s => string.Equals(Name, s, StringComparison.Ordinal),
            _ => false
        };

        public override int GetHashCode() => Name?.GetHashCode() ?? 0;

        public static bool operator ==(VariableType a, VariableType b) => ReferenceEquals(a, b) || (a is not null && a.Equals(b));
        public static bool operator !=(VariableType a, VariableType b) => !(a == b);

        public override string ToString() => Name;
    }

    public class VariableTypeCollection : IEnumerable<VariableType>
    {
        private readonly List<VariableType> _types = new List<VariableType>();

        /// <summary>The type of that name, or null.</summary>
        public VariableType this[string name] => name == null ? null : _types.FirstOrDefault(t => t.Name == name);

        /// <summary>Adds a type unless one of that name is already there (the first instance stays shared).</summary>
        public void Add(VariableType type)
        {
            if (type != null && this[type.Name] is null) _types.Add(type);
        }

        /// <summary>Merges another collection (e.g. a package's VariableTypes) into this one.</summary>
        public void AddRange(IEnumerable<VariableType> types)
        {
            if (types == null) return;
            foreach (var t in types) Add(t);
        }

        public bool Contains(string name) => this[name] is not null;

        public IEnumerator<VariableType> GetEnumerator() => _types.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class BaseActivity
    {
        public Guid Id { get; set; }
        public string EventName { get; set; }
        public string Name { get; set; }
        public string Caption { get; set; }
        public bool SingleOutput { get; set; }
        public string ActivityParameters { get; set; }
        public bool IsInitial { get; set; }
        public int DelayBefore { get; set; }
        public int DelayAfter { get; set; }
        public object DebugParameters { get; set; }
        public object VisualParameters { get; set; }

        public ActivityResult BuildActivityResult(bool success, bool exceptionIsWarning, bool singleOutput = false,
            int numTry = 0, Guid? nextActivityOutput = null, Guid? nextActivityFalse = null, Exception exception = null)
        {
            return new ActivityResult
            {
                Success = success,
                IsError = exceptionIsWarning,
                SingleOutput = singleOutput,
                NumTry = numTry,
                NextActivityTrue = nextActivityOutput,
                NextActivityFalse = nextActivityFalse,
                Exception = exception
            };
        }

        /// <summary>A rooted path stays; a relative one is joined to the project folder, except a bare program name
        /// (e.g. "notepad.exe") that is not in the project folder.</summary>
        public string GetProjectFilePath(string projectPath, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path) || string.IsNullOrEmpty(projectPath)) return path;
            var combined = Path.Combine(projectPath, path);
            if (File.Exists(combined) || Directory.Exists(combined)) return combined;
            bool bareName = Path.GetFileName(path) == path;
            bool program = new[] { ".exe", ".bat", ".cmd", ".com" }.Contains(Path.GetExtension(path).ToLowerInvariant())
                || (Environment.GetEnvironmentVariable("PATH") ?? "").Split(Path.PathSeparator).Any(d => d != "" && File.Exists(Path.Combine(d, path)));
            return bareName && program ? path : combined;
        }
    }

    public class ActivityResult
    {
        public bool Success { get; set; }
        public bool IsError { get; set; }
        public bool SingleOutput { get; set; }
        public int NumTry { get; set; }
        public Guid? NextActivityTrue { get; set; }
        public Guid? NextActivityFalse { get; set; }
        public Exception Exception { get; set; }

        /// <summary>The node the flow goes on with: the true exit on success, else the false exit (the true exit when a single-output node has no false exit).</summary>
        public Guid? NextActivity => Success ? NextActivityTrue : (NextActivityFalse ?? (SingleOutput ? NextActivityTrue : null));
    }

    public class ScreenCaptureParameters
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public int PositionX { get; set; }
        public int PositionY { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string CombinedName { get; set; }
        public string ImageBase64 { get; set; }
        public string ThumbnailBase64 { get; set; }
        public double Threshold { get; set; }
        public int AreaTop { get; set; }
        public int AreaLeft { get; set; }
        public int AreaBottom { get; set; }
        public int AreaRight { get; set; }
        public bool Anchor { get; set; }
        public string AnchorName { get; set; }
        public int AnchorPositionX { get; set; }
        public int AnchorPositionY { get; set; }
        public int AnchorWidth { get; set; }
        public int AnchorHeight { get; set; }
        public string AnchorCombinedName { get; set; }
        public string AnchorBase64 { get; set; }
        public string AnchorThumbnailBase64 { get; set; }
        // designer-side: the image explorer's folder and the activities/workflows that use the image
        public string Folder { get; set; }
        public List<Guid> ActivitiesReferences { get; set; } = new List<Guid>();
        public List<Guid> WorkflowReferences { get; set; } = new List<Guid>();
    }
}
