// Stand-in for the host designer SDK's EventAuxiliaries (ParentEventIde, ActivitySerializer, GenericValidations),
// written from how the *EventsIde parts call them.
using System.Reflection;
using System.Text.RegularExpressions;
using CompoundDataModels.Interfaces;
using CompoundDataModels.Parameters;
using DataModels;
using DataModels.Attributes;
using DataModels.Parameters;
using Microsoft.AspNetCore.Components;
using Newtonsoft.Json.Linq;

namespace EventAuxiliaries
{
    /// <summary>Base of every designer activity: its parameters, groups, identity and (de)serialisation.</summary>
    public class ParentEventIde : IEventIde
    {
        public const string CommonGroup = "Common";
        InternalEventParameters internalParameters;

        public ParameterTemplateCollection EventParameters { get; set; } = new();
        public ParameterGroupCollection ParameterGroups { get; set; } = new();
        public object Debug { get; set; }
        public object VisualParameters { get; set; }
        public RenderFragment AdvancedEditButton { get; set; }
        /// <summary>Whether the activity has a second (false/error) exit, as given to LoadActivityParametersDefault.</summary>
        public bool DualOut { get; private set; }

        /// <summary>From the class's _InternalParameters, or from its [EventIdeProps] attribute; its Id is this instance's id.</summary>
        public InternalEventParameters InternalParameters
        {
            get
            {
                if (internalParameters == null)
                {
                    internalParameters = ReadOwn<InternalEventParameters>("_InternalParameters");
                    var props = GetType().GetCustomAttribute<EventIdePropsAttribute>();
                    if (internalParameters == null && props != null)
                        internalParameters = new InternalEventParameters(props.Name, props.DisplayName, "", props.EventPackageName, props.Type.ToString());
                    if (internalParameters != null) internalParameters.Id ??= Guid.NewGuid();
                }
                return internalParameters;
            }
        }

        /// <summary>The collections the activity is listed under (_Collections or [CollectionTags]).</summary>
        public IEnumerable<string> Collections => ReadOwn<IEnumerable<string>>("_Collections") ?? GetType().GetCustomAttribute<CollectionTagsAttribute>()?.Collections ?? [];
        /// <summary>The activity's search tags (_Tags or [Tags]).</summary>
        public IEnumerable<string> Tags => ReadOwn<IEnumerable<string>>("_Tags") ?? GetType().GetCustomAttribute<TagsAttribute>()?.Tags ?? [];

        // the most derived declaration of a property (subclasses may hide one with `new`)
        T ReadOwn<T>(string name) where T : class
        {
            for (var t = GetType(); t != null; t = t.BaseType)
            {
                var p = t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(this) as T;
            }
            return null;
        }

        /// <summary>Fresh parameters and groups with the "Common" group (Caption, ContinueOnError, IsInitial, DelayBefore, DelayAfter).</summary>
        public virtual void LoadActivityParametersDefault(bool dualOut = true)
        {
            DualOut = dualOut;
            EventParameters = new ParameterTemplateCollection
            {
                new ParameterTemplate("Caption", InputTypes.Text, InternalParameters?.DisplayName),
                new ParameterTemplate("ContinueOnError", InputTypes.CheckBox, false),
                new ParameterTemplate("IsInitial", InputTypes.CheckBox, false),
                new ParameterTemplate("DelayBefore", InputTypes.Number, 0),
                new ParameterTemplate("DelayAfter", InputTypes.Number, 0),
            };
            var common = new ParameterGroup(CommonGroup, false);
            common.ParameterLeaves.Add(new ParameterGroupLeaf("Caption", "Caption", "Caption of the activity"));
            common.ParameterLeaves.Add(new ParameterGroupLeaf("ContinueOnError", "Continue on error", "Continue with the next activity when this one fails"));
            common.ParameterLeaves.Add(new ParameterGroupLeaf("IsInitial", "Initial", "The workflow starts at this activity"));
            common.ParameterLeaves.Add(new ParameterGroupLeaf("DelayBefore", "Delay before", "Milliseconds to wait before running"));
            common.ParameterLeaves.Add(new ParameterGroupLeaf("DelayAfter", "Delay after", "Milliseconds to wait after running"));
            ParameterGroups = new ParameterGroupCollection { common };
        }

        /// <summary>Adds the exits: IdNextActivityTrue (when <paramref name="singleInput"/>) and, when <paramref name="dualOut"/>, IdNextActivityFalse (Guid?, in no group).</summary>
        public void LoadActivityFlowParametersDefault(bool singleInput = true, bool dualOut = true)
        {
            if (singleInput) EventParameters.Add(new ParameterTemplate("IdNextActivityTrue", InputTypes.Hidden, null));
            if (dualOut) EventParameters.Add(new ParameterTemplate("IdNextActivityFalse", InputTypes.Hidden, null));
        }

        /// <summary>Loads the defaults, then the common values, Debug and VisualParameters of <paramref name="activity"/>.</summary>
        public virtual void LoadActivityParametersFromJson(BaseActivity activity, List<Variable> variables, List<IEventIde> activities)
        {
            LoadActivityParametersDefault();
            if (activity.Id != Guid.Empty && InternalParameters != null) InternalParameters.Id = activity.Id;
            EventParameters["Caption"].UpdateValue(activity.Caption);
            EventParameters["ContinueOnError"].UpdateValue(activity.SingleOutput);
            EventParameters["IsInitial"].UpdateValue(activity.IsInitial);
            EventParameters["DelayBefore"].UpdateValue(activity.DelayBefore);
            EventParameters["DelayAfter"].UpdateValue(activity.DelayAfter);
            Debug = activity.DebugParameters;
            VisualParameters = activity.VisualParameters;
        }

        /// <summary>The activity with every non-Common parameter written as "ParameterName: ParameterData" JSON.</summary>
        public virtual BaseActivity GetBaseActivityFromParameters()
            => ActivitySerializer.GetBaseActivityFromParameters(InternalParameters, EventParameters, ParameterGroups, Debug, VisualParameters);
    }

    /// <summary>Turns designer parameters into a run-time BaseActivity.</summary>
    public static class ActivitySerializer
    {
        /// <summary>The header pairs: EventName and Id, then the "Common" group's parameters.</summary>
        public static IEnumerable<KeyValuePair<string, object>> GetCommonParameterPairs(InternalEventParameters internalParameters, ParameterTemplateCollection eventParameters, ParameterGroupCollection parameterGroups)
        {
            var pairs = new List<KeyValuePair<string, object>> { new("EventName", internalParameters?.Name), new("Id", internalParameters?.Id) };
            foreach (var leaf in parameterGroups[ParentEventIde.CommonGroup]?.ParameterLeaves ?? new())
                pairs.Add(new(leaf.ParameterName, eventParameters[leaf.ParameterName]?.ParameterData));
            return pairs;
        }

        /// <summary>One JSON object, name → value.</summary>
        public static string ActivityParametersToJsonFormat(this List<KeyValuePair<string, object>> pairs)
        {
            var json = new JObject();
            foreach (var pair in pairs)
                json[pair.Key] = pair.Value == null ? JValue.CreateNull() : JToken.FromObject(pair.Value);
            return json.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>A BaseActivity from the header pairs.</summary>
        public static BaseActivity GetBaseActivity(this List<KeyValuePair<string, object>> commonPairs)
        {
            var values = new Dictionary<string, object>();
            foreach (var pair in commonPairs) values[pair.Key] = pair.Value;
            object Get(string key) => values.TryGetValue(key, out var v) ? v : null;
            return new BaseActivity
            {
                Id = Get("Id") as Guid? ?? Guid.Empty,
                EventName = Get("EventName") as string,
                Caption = Get("Caption")?.ToString(),
                SingleOutput = Convert.ToBoolean(Get("ContinueOnError") ?? false),
                IsInitial = Convert.ToBoolean(Get("IsInitial") ?? false),
                DelayBefore = Convert.ToInt32(Get("DelayBefore") ?? 0),
                DelayAfter = Convert.ToInt32(Get("DelayAfter") ?? 0),
            };
        }

        /// <summary>The default serialisation: Common parameters go to the BaseActivity, all others into ActivityParameters;
        /// a WindowsExplorerFileOrFolder parameter is written as its FilePaths.</summary>
        public static BaseActivity GetBaseActivityFromParameters(InternalEventParameters internalParameters, ParameterTemplateCollection eventParameters,
            ParameterGroupCollection parameterGroups, object debug, object visualParameters)
        {
            var common = parameterGroups[ParentEventIde.CommonGroup]?.ParameterLeaves ?? new();
            var specific = new List<KeyValuePair<string, object>>();
            foreach (var p in eventParameters.Where(p => !common.Any(l => l.ParameterName.Equals(p.ParameterName))))
                specific.Add(new(p.ParameterName, p.ParameterType.ToString() == "WindowsExplorerFileOrFolder" ? (p.ParameterData as WinExplorerType)?.FilePaths : p.ParameterData));
            var activity = GetBaseActivity(GetCommonParameterPairs(internalParameters, eventParameters, parameterGroups).ToList());
            activity.DebugParameters = debug;
            activity.VisualParameters = visualParameters;
            activity.ActivityParameters = specific.ActivityParametersToJsonFormat();
            return activity;
        }
    }

    /// <summary>Checks the designer applies to parameter text.</summary>
    public static class GenericValidations
    {
        static readonly Regex Reference = new(@"^\{[A-Za-z_][A-Za-z0-9_]*\}$");
        static readonly Regex Name = new(@"^[A-Za-z_][A-Za-z0-9_]*$");

        /// <summary>The parameter's value names a variable (bare or as one {Name} reference).</summary>
        public static bool VariableOk(ParameterTemplateCollection eventParameters, string parameterName)
        {
            var text = eventParameters[parameterName]?.ParameterData as string;
            return !string.IsNullOrWhiteSpace(text) && (IsVariable(text) ? VariableNameOK(text) : Name.IsMatch(text));
        }

        /// <summary>The text is one variable reference {Name}.</summary>
        public static bool IsVariable(string text) => text != null && text.Trim().StartsWith("{") && text.Trim().EndsWith("}");

        /// <summary>The variable reference is well formed.</summary>
        public static bool VariableNameOK(string text) => text != null && Reference.IsMatch(text.Trim());

        public static bool IntegerNumberValidation(string text, int min, int max) => int.TryParse(text, out var n) && n >= min && n <= max;
    }

    /// <summary>Placeholder: named only in a using static.</summary>
    public static class EventAuxiliary { }
}

namespace EventAuxiliaries.EventSelectForms { public sealed class NamespacePlaceholder { } }
namespace EventAuxiliaries.Exceptions { public sealed class NamespacePlaceholder { } }
