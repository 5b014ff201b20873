// Stand-in for the host SDK's Parser.JsonActivityParser (activity JSON -> parameters class; variable references -> "_X" twins).
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text.RegularExpressions;
using DataModels;
using DataModels.Parameters;
using Exceptions.specific.variables;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Parser
{
    public static class JsonActivityParser
    {
        private static readonly Regex Reference = new Regex(@"\{([^{}]+)\}");

        private static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new BothJsonIgnoreResolver() };

        /// <summary>Honours System.Text.Json's [JsonIgnore] as well as Newtonsoft's.</summary>
        private class BothJsonIgnoreResolver : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                if (member.GetCustomAttribute<System.Text.Json.Serialization.JsonIgnoreAttribute>() != null) property.Ignored = true;
                return property;
            }
        }

        public static T MapJsonToClass<T>(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return Activator.CreateInstance<T>();
            return JsonConvert.DeserializeObject<T>(json, Settings);
        }

        /// <summary>Fills the "_X" twin of every attributed property X with X's variable references resolved; returns the same object.</summary>
        public static T ParseActivity2<T>(T parameters, List<Variable> variables, bool isEvent = false)
        {
            if (parameters != null) ParseObject(parameters, variables ?? new List<Variable>());
            return parameters;
        }

        /// <summary>Resolves one value (variable references included) and converts it to <paramref name="type"/>.</summary>
        public static object GetParameterValue(string value, Type type, bool parseVariables, List<Variable> variableList, string extra = null)
        {
            if (value == null) return null;
            var text = ReplaceReferences(value, variableList ?? new List<Variable>());
            return ConvertText(text, type);
        }

        private static void ParseObject(object target, List<Variable> variables)
        {
            var type = target.GetType();
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0) continue;
                var twin = type.GetProperty("_" + property.Name, BindingFlags.Public | BindingFlags.Instance);
                if (twin != null && !twin.CanWrite) twin = null;

                if (property.IsDefined(typeof(ParameterWithVariablesAttribute), true))
                {
                    var raw = property.GetValue(target);
                    var text = raw as string ?? raw?.ToString();
                    if (twin == null)
                    {
                        if (property.CanWrite && property.PropertyType == typeof(string) && text != null) property.SetValue(target, ReplaceReferences(text, variables));
                    }
                    else if (twin.PropertyType == typeof(string))
                        twin.SetValue(target, text == null ? null : ReplaceReferences(text, variables));
                    else if (twin.PropertyType == typeof(object))
                        twin.SetValue(target, text == null ? null : ResolveObject(text, variables));
                    else if (!string.IsNullOrEmpty(text))
                        twin.SetValue(target, ConvertText(ReplaceReferences(text, variables), twin.PropertyType));
                }
                else if (property.IsDefined(typeof(ListWithVariablesAttribute), true))
                {
                    if (property.GetValue(target) is not IList source) continue;
                    var destination = twin ?? (property.CanWrite ? property : null);
                    if (destination == null) continue;
                    var elementType = ElementType(destination.PropertyType);
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                    foreach (var item in source)
                    {
                        var text = item as string ?? item?.ToString();
                        list.Add(text == null ? null
                            : elementType == typeof(object) ? ResolveObject(text, variables)
                            : elementType == typeof(string) ? ReplaceReferences(text, variables)
                            : ConvertText(ReplaceReferences(text, variables), elementType));
                    }
                    destination.SetValue(target, list);
                }
                else if (property.IsDefined(typeof(VariableWithListParameterAttribute), true))
                {
                    var name = property.GetValue(target) as string;
                    if (twin == null || string.IsNullOrEmpty(name)) continue;
                    var match = Reference.Match(name);
                    if (match.Success && match.Value == name) name = match.Groups[1].Value;
                    var variable = variables.FirstOrDefault(v => v != null && v.Name == name)
                        ?? throw new VariableNotFoundException($"Variable '{name}' not found");
                    var elementType = ElementType(twin.PropertyType);
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(elementType));
                    if (variable.Value is IEnumerable items and not string)
                        foreach (var item in items)
                            list.Add(item == null || elementType.IsInstanceOfType(item) ? item : ConvertText(Text(item), elementType));
                    twin.SetValue(target, list);
                }
                else if (property.IsDefined(typeof(ClassWithVariablesAttribute), true))
                {
                    var nested = property.GetValue(target);
                    if (nested == null) continue;
                    ParseObject(nested, variables);
                    if (twin != null && twin.PropertyType.IsInstanceOfType(nested)) twin.SetValue(target, nested);
                }
                else if (property.IsDefined(typeof(ClassListWithVariablesAttribute), true))
                {
                    if (property.GetValue(target) is IEnumerable items)
                        foreach (var item in items)
                            if (item != null) ParseObject(item, variables);
                }
            }
        }

        /// <summary>Text exactly one {Name} of an existing variable gives that variable's raw value; other text is resolved as text.</summary>
        private static object ResolveObject(string text, List<Variable> variables)
        {
            var match = Reference.Match(text);
            if (match.Success && match.Value == text)
            {
                var variable = variables.FirstOrDefault(v => v != null && v.Name == match.Groups[1].Value);
                if (variable != null) return variable.Value;
            }
            return ReplaceReferences(text, variables);
        }

        /// <summary>Replaces each {Name} of an existing variable by its value as text; any other text stays as written.</summary>
        internal static string ReplaceReferences(string text, List<Variable> variables)
        {
            if (string.IsNullOrEmpty(text) || variables == null || variables.Count == 0) return text;
            return Reference.Replace(text, m =>
            {
                var variable = variables.FirstOrDefault(v => v != null && v.Name == m.Groups[1].Value);
                return variable == null ? m.Value : Text(variable.Value);
            });
        }

        internal static string Text(object value) => value switch
        {
            null => "",
            string s => s,
            IEnumerable e and not System.Data.DataTable => string.Join(",", e.Cast<object>().Select(Text)),
            _ => value.ToString()
        };

        internal static object ConvertText(string text, Type type)
        {
            if (type == typeof(string) || type == typeof(object)) return text;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (string.IsNullOrEmpty(text)) return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (target.IsEnum) return Enum.Parse(target, text, true);
            if (target == typeof(Guid)) return Guid.Parse(text);
            if (target == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.CurrentCulture);
            if (target == typeof(double) || target == typeof(decimal) || target == typeof(float))
                return Convert.ChangeType(double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.Parse(text, CultureInfo.CurrentCulture), target, CultureInfo.InvariantCulture);
            return Convert.ChangeType(text, target, CultureInfo.InvariantCulture);
        }

        private static Type ElementType(Type listType) =>
            listType.IsGenericType ? listType.GetGenericArguments()[0] : listType.IsArray ? listType.GetElementType() : typeof(object);
    }
}
