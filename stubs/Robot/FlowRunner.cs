// Robot stand-in: stands in for the platform's robot. Loads BasicPackage and its Events assemblies and runs a flow file.
using System.Data;
using System.Reflection;
using System.Text;
using DataModels;
using DataModels.DllManagement;
using DataModels.ExecutionContext.V1;
using DataModels.Interfaces;
using GlobalVariables;
using Newtonsoft.Json.Linq;

namespace Robot
{
    public class StepResult
    {
        public string Id { get; set; }
        public string EventName { get; set; }
        public ActivityResult Result { get; set; }
    }

    public class FlowResult
    {
        public bool Failed { get; set; }
        public List<Variable> Variables { get; set; } = new();
        public List<StepResult> Steps { get; set; } = new();
        public string Output { get; set; }
        public Variable Var(string name) => Variables.FirstOrDefault(v => v.Name == name);
    }

    public static class FlowRunner
    {
        static Dictionary<string, IEvent> events;
        public static List<string> MissingAssemblies { get; } = new();
        static readonly StringBuilder loadLog = new();

        static void LoadPackage()
        {
            if (events != null) return;
            events = new();
            MonoWinForms.Register();
            IPackage package = (IPackage)Activator.CreateInstance(Assembly.Load("BasicPackage").GetTypes().First(t => typeof(IPackage).IsAssignableFrom(t)));
            package.LoadPackageTranslator();
            Globals.VariableTypes.AddRange(package.VariableTypes);
            foreach (string name in package.Events)
            {
                Assembly assembly;
                try { assembly = Assembly.Load(new AssemblyName(name)); }
                catch (FileNotFoundException)
                {
                    MissingAssemblies.Add(name);
                    loadLog.AppendLine($"Assembly {name} not found: its activities are not available");
                    continue;
                }
                Type[] types;
                try { types = assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type type in types.Where(t => typeof(IEvent).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes) != null))
                {
                    IEvent ev = (IEvent)Activator.CreateInstance(type, true);
                    if (ev.EventName != null) events.TryAdd(ev.EventName, ev);
                }
            }
        }

        public static FlowResult RunFile(string path) => Run(File.ReadAllText(path), Path.GetDirectoryName(Path.GetFullPath(path)));

        public static FlowResult Run(string flowJson, string baseDir = null)
        {
            LoadPackage();
            baseDir ??= Directory.GetCurrentDirectory();
            StringBuilder output = new(loadLog.ToString());
            JObject flow = JObject.Parse(flowJson);
            ExecutionContextData context = new()
            {
                ProjectPath = Path.GetFullPath(Path.Combine(baseDir, (string)flow["ProjectPath"] ?? ".")),
                Variables = flow["Variables"]?.Select(ReadVariable).ToList() ?? new(),
                Images = flow["Images"]?.ToObject<List<ScreenCaptureParameters>>() ?? new(),
                Dlls = flow["Dlls"]?.Select(d => LoadDll((Guid)d["Id"], Path.GetFullPath(Path.Combine(baseDir, (string)d["FullPath"])))).ToList() ?? new(),
            };
            FlowResult result = new() { Variables = context.Variables };
            List<JToken> activities = flow["Activities"]?.ToList() ?? new();
            JToken current = activities.FirstOrDefault();
            while (current != null)
            {
                string id = (string)current["Id"], eventName = (string)current["EventName"];
                BaseActivity activity = new()
                {
                    ActivityParameters = current["Parameters"]?.ToString(Newtonsoft.Json.Formatting.None) ?? "{}",
                    SingleOutput = (bool?)current["SingleOutput"] ?? false,
                    Name = (string)current["Name"] ?? eventName,
                    Caption = (string)current["Caption"] ?? eventName,
                };
                StepResult step = new() { Id = id, EventName = eventName };
                result.Steps.Add(step);
                try
                {
                    if (!events.TryGetValue(eventName, out IEvent ev)) throw new InvalidOperationException($"No activity named {eventName} is loaded");
                    step.Result = ((IEvent)ev.Clone()).Execute(context, activity, new FlowLogger(output), CancellationToken.None).GetAwaiter().GetResult();
                    if (step.Result.Exception != null) throw step.Result.Exception;
                }
                catch (Exception e)
                {
                    result.Failed = true;
                    output.AppendLine($"{eventName} {id}: ERROR {e.GetType().Name}: {e.Message}{(e.InnerException != null ? " (" + e.InnerException.Message + ")" : "")}");
                    break;
                }
                Guid? next = step.Result.NextActivity;
                output.AppendLine($"{eventName} {id}: {(step.Result.Success ? "True" : "False")} -> {next?.ToString() ?? "end"}");
                current = next == null ? null : activities.FirstOrDefault(a => (Guid?)a["Id"] == next);
            }
            foreach (Variable v in context.Variables)
                output.AppendLine($"{v.Name} ({v.ExpandedType?.Name}) = {Show(v.Value)}");
            result.Output = output.ToString();
            return result;
        }

        static LoadedDll LoadDll(Guid id, string path) => new() { Id = id, FullPath = path, DllAssembly = Assembly.LoadFrom(path) };

        static Variable ReadVariable(JToken token)
        {
            string typeName = (string)token["Type"] ?? "String";
            VariableType type = Globals.VariableTypes[typeName];
            bool isList = (bool?)token["IsList"] ?? false, isTable = (bool?)token["IsTable"] ?? typeName == "Table";
            JToken value = token["Value"];
            Type clrType = isTable ? typeof(DataTable) : type?.DotnetType ?? typeof(string);
            if (isList) clrType = typeof(List<>).MakeGenericType(clrType);
            return new Variable((string)token["Name"], type, value == null || value.Type == JTokenType.Null ? null : value.ToObject(clrType), (bool?)token["IsInternal"] ?? false, isList, isTable);
        }

        static string Show(object value) => value switch
        {
            null => "null",
            string s => s,
            DataTable t => string.Join(" | ", t.Rows.Cast<DataRow>().Select(r => string.Join(",", r.ItemArray))),
            System.Collections.IEnumerable e => "[" + string.Join(", ", e.Cast<object>()) + "]",
            _ => value.ToString(),
        };
    }

    class FlowLogger : Logger.ILogger
    {
        readonly StringBuilder output;
        public FlowLogger(StringBuilder output) => this.output = output;
        public void Log(Logger.ILogger.LogLevel level, object source, string activityName, string activityCaption, bool flag, string message)
            => output.AppendLine($"{level} {activityName} {activityCaption}: {message}");
    }
}
