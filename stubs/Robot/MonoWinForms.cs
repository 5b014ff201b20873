// Part of the host stand-ins (robot, studio, tests' host): Windows Forms for the parts that call it, from Debian's Mono
// implementation (libmono-system-windows-forms4.0-cil), loaded into .NET from the directory named by MONO_ASSEMBLY_DIR.
using System.Runtime.Loader;

namespace Robot
{
    public static class MonoWinForms
    {
        static bool registered;

        /// <summary>Resolves assemblies .NET lacks (System.Windows.Forms and what it needs) from Mono's directory.</summary>
        public static void Register()
        {
            if (registered) return;
            registered = true;
            // Mono's input-method query does not marshal under .NET: off before the first WinForms call
            Environment.SetEnvironmentVariable("MONO_WINFORMS_XIM_STYLE", "disabled");
            string directory = Environment.GetEnvironmentVariable("MONO_ASSEMBLY_DIR") ?? "/usr/lib/mono/4.5";
            AssemblyLoadContext.Default.Resolving += (context, name) =>
            {
                string path = Path.Combine(directory, name.Name + ".dll");
                return File.Exists(path) ? context.LoadFromAssemblyPath(path) : null;
            };
        }
    }
}
