// Stand-in for the host SDK's Translator (registered ResourceManager lookups for the packages' messages).
using System.Globalization;
using System.Resources;

namespace Translator
{
    public static class PluginLocalization
    {
        internal static readonly List<KeyValuePair<string, ResourceManager>> Resources = new List<KeyValuePair<string, ResourceManager>>();

        public static void RegisterResource(ResourceManager resourceManager, string resourceName)
        {
            lock (Resources)
            {
                Resources.RemoveAll(r => r.Key == resourceName);
                Resources.Add(new KeyValuePair<string, ResourceManager>(resourceName, resourceManager));
            }
        }

        public static void UnregisterPlugin(string resourceName)
        {
            lock (Resources) Resources.RemoveAll(r => r.Key == resourceName);
        }
    }

    public static class Localization
    {
        /// <summary>The message of <paramref name="key"/> in the resource registered as <paramref name="resourceName"/>,
        /// or in any registered resource when no name is given; the key itself when none has it.</summary>
        public static string Translate(string key, string resourceName = null, object third = null)
        {
            if (key == null) return null;
            var culture = third as CultureInfo;
            List<KeyValuePair<string, ResourceManager>> managers;
            lock (PluginLocalization.Resources)
                managers = PluginLocalization.Resources.Where(r => resourceName == null || r.Key == resourceName).ToList();
            foreach (var manager in managers)
            {
                try
                {
                    var text = manager.Value.GetString(key, culture);
                    if (text != null) return text;
                }
                catch (MissingManifestResourceException) { }
            }
            return key;
        }
    }

    /// <summary>Named by the designer only in a using static.</summary>
    public static class Translation { }
}
