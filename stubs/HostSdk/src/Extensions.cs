// Stand-in for the host SDK's Extensions (variable list helpers, untyped list helpers, string encryption).
using System.Collections;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using DataModels;
using Exceptions.specific.variables;
using GlobalVariables;

namespace Extensions
{
    public static class VariableExtensions
    {
        public static Variable GetVariable(this List<Variable> variables, string name)
            => variables?.FirstOrDefault(v => v != null && v.Name == name) ?? throw new VariableNotFoundException($"Variable '{name}' not found");

        public static object GetVariableValue(this List<Variable> variables, string name) => variables.GetVariable(name).Value;

        public static object GetVariableValue(this string name, List<Variable> variables) => variables.GetVariable(name).Value;

        public static bool ContainsVariable(this List<Variable> variables, string name)
            => variables != null && variables.Any(v => v != null && v.Name == name);

        public static void AddVariable(this List<Variable> variables, Variable variable) => variables.Add(variable);

        public static void ModifyVariable(this List<Variable> variables, object value, string name) => variables.GetVariable(name).Value = value;

        public static void RemoveVariable(this List<Variable> variables, string name) => variables.RemoveAll(v => v != null && v.Name == name);

        public static void ModifyVariableExpandedType(this List<Variable> variables, string name, VariableType type)
            => variables.GetVariable(name).ExpandedType = type;

        /// <summary>The registered VariableType whose .NET type the value has (int -> "Integer"); "String" when none fits.</summary>
        public static VariableType GetType(object value)
        {
            if (value == null) return Globals.VariableTypes["String"];
            return Globals.VariableTypes.FirstOrDefault(t => t.DotnetType != null && t.DotnetType.IsInstanceOfType(value)) ?? Globals.VariableTypes["String"];
        }

        /// <summary>Converts text to the .NET type of the named VariableType.</summary>
        public static object ParseValue(this string text, string typeName)
        {
            var type = Globals.VariableTypes[typeName]?.DotnetType ?? typeof(string);
            return ConvertTo(text, type);
        }

        /// <summary>Appends the item to the list variable's value, converted to its element type.</summary>
        public static void AddElement(this Variable listVariable, object item)
        {
            if (listVariable.Value is not IList list)
            {
                var type = listVariable.ExpandedType?.DotnetType ?? typeof(object);
                list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
                listVariable.Value = list;
            }
            list.Add(ConvertTo(item, ListElementType(list)));
        }

        internal static Type ListElementType(IList list)
        {
            var type = list.GetType();
            return type.IsGenericType ? type.GetGenericArguments()[0] : type.IsArray ? type.GetElementType() : typeof(object);
        }

        internal static object ConvertTo(object value, Type type)
        {
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            if (type == typeof(string)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            var text = value as string;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (text != null)
            {
                if (target == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.CurrentCulture);
                if (target == typeof(bool)) return bool.Parse(text.Trim());
                if (target == typeof(double))
                    return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out var d) ? d : double.Parse(text, CultureInfo.CurrentCulture);
                if (target.IsEnum) return Enum.Parse(target, text, true);
            }
            return Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
        }
    }

    public static class ListExtensions
    {
        private static Type TypeOf(string typeName) => Globals.VariableTypes[typeName]?.DotnetType ?? typeof(string);

        public static bool Contains(this IList list, string typeName, object item) => list.IndexOf(typeName, item) >= 0;

        public static int IndexOf(this IList list, string typeName, object item)
        {
            var value = VariableExtensions.ConvertTo(item, TypeOf(typeName));
            for (int i = 0; i < list.Count; i++)
                if (Equals(list[i], value)) return i;
            return -1;
        }

        /// <summary>"Integer" -> List&lt;int&gt;, "Decimal" -> List&lt;double&gt;, "Datetime" -> List&lt;DateTime&gt;, else List&lt;string&gt;.</summary>
        public static object ConvertList(this IList list, string convertTo)
        {
            var type = convertTo switch { "Integer" => typeof(int), "Decimal" => typeof(double), "Datetime" => typeof(DateTime), _ => typeof(string) };
            var result = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            foreach (var item in list) result.Add(VariableExtensions.ConvertTo(item, type));
            return result;
        }

        public static IList Concat(IList first, IList second, bool deleteDuplicates)
        {
            var result = (IList)Activator.CreateInstance(first.GetType());
            foreach (var item in first.Cast<object>().Concat(second.Cast<object>()))
                if (!deleteDuplicates || !result.Contains(item)) result.Add(item);
            return result;
        }
    }

    public static class StringExtensions
    {
        private const string DefaultKey = "HostSdk.DefaultEncryptionKey";

        private static byte[] KeyBytes(string key)
        {
            if (string.IsNullOrEmpty(key)) key = DefaultKey;
            return SHA256.HashData(Encoding.UTF8.GetBytes(key));
        }

        /// <summary>AES-256-CBC with a key derived from <paramref name="key"/>; Base64 of IV + cipher text.</summary>
        public static string Encrypt(this string text, string key = null)
        {
            if (text == null) return null;
            using var aes = Aes.Create();
            aes.Key = KeyBytes(key);
            aes.GenerateIV();
            var cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }

        public static string Decrypt(this string text, string key = null)
        {
            if (text == null) return null;
            var data = Convert.FromBase64String(text);
            using var aes = Aes.Create();
            aes.Key = KeyBytes(key);
            var plain = aes.DecryptCbc(data.AsSpan(16), data.AsSpan(0, 16));
            return Encoding.UTF8.GetString(plain);
        }
    }
}
