// Stand-in for the host's GlobalVariables.Globals (host-wide variable type registry and settings) and Utils.HttpClientSingleton.
using System.Data;
using DataModels;

namespace GlobalVariables
{
    public static class Globals
    {
        /// <summary>Built-in types; the robot merges each package's types with VariableTypes.AddRange(package.VariableTypes).</summary>
        public static VariableTypeCollection VariableTypes { get; } = new VariableTypeCollection
        {
            new VariableType("String", typeof(string)),
            new VariableType("Integer", typeof(int)),
            new VariableType("Decimal", typeof(double)),
            new VariableType("Boolean", typeof(bool)),
            new VariableType("Datetime", typeof(DateTime)),
            new VariableType("Table", typeof(DataTable)) { IsTable = true },
        };

        public static HostConfig Config { get; set; } = new HostConfig();

        public static string LocalUserPath { get; set; } = Path.Combine(Path.GetTempPath(), "HostSdk");
    }

    /// <summary>Host folders the designer reads.</summary>
    public class HostConfig
    {
        public string DllsPath { get; set; } = Path.Combine(Path.GetTempPath(), "HostSdk", "Dlls");
        public string ImagesPath { get; set; } = Path.Combine(Path.GetTempPath(), "HostSdk", "Images");
    }
}

namespace Utils
{
    /// <summary>The host's proxy settings (none by default).</summary>
    public class HttpClientSingleton
    {
        public static HttpClientSingleton Instance { get; } = new HttpClientSingleton();

        public HttpClient Client { get; } = new HttpClient();
        public bool _currentUseProxy;
        public string _currentProxyUrl;
        public string _currentProxyPort;
        public string _currentProxyUser;
        public string _currentProxyPass;
    }
}
