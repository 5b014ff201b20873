/*
 * Resolves a chosen DLL's dependencies in its own load context. Managed assemblies are looked up
 * first through AssemblyDependencyResolver, then as a same-named .dll in the DLL's folder.
 * Anything not found returns null or IntPtr.Zero, which leaves resolution to the default context.
 */
using System.Reflection;
using System.Runtime.Loader;

namespace DllEventsIde
{
    /// <summary>A collectible load context for a chosen DLL: its dependencies are resolved from the DLL's own folder.</summary>
    public class DllCustomLoadContext : AssemblyLoadContext
    {
        private readonly AssemblyDependencyResolver _resolver;
        private readonly string _folder;

        public DllCustomLoadContext(string path) : base(isCollectible: true)
        {
            // The resolver uses the target's .deps.json, when one exists, to map assembly and
            // native names to file paths.
            _resolver = new AssemblyDependencyResolver(path);
            _folder = Path.GetDirectoryName(path);
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            // Fallback example: a dependency named Foo that the resolver cannot place is tried as
            // <folder>/Foo.dll.
            var path = _resolver.ResolveAssemblyToPath(assemblyName) ?? Path.Combine(_folder, assemblyName.Name + ".dll");
            return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
        }

        protected override IntPtr LoadUnmanagedDll(string unmanagedDllName)
        {
            var path = _resolver.ResolveUnmanagedDllToPath(unmanagedDllName);
            // Native libraries have no folder fallback; only the resolver's answer is used.
            return path != null ? LoadUnmanagedDllFromPath(path) : IntPtr.Zero;
        }
    }
}
