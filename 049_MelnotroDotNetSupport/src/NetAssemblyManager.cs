/*
 * Loads assemblies in two ways: NetAssemblyManager loads by simple name through the default
 * resolution, and ServerAssemblyLoadContext is an isolated, non-collectible context that resolves
 * dependencies from a single directory.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;

namespace Melnotro.DotNetSupport
{
    public static class NetAssemblyManager
    {
        public static Assembly Load(String assembly)
        {
            return Assembly.Load(Path.GetFileNameWithoutExtension(assembly));
        }
    }

    class ServerAssemblyLoadContext: AssemblyLoadContext
    {
        private readonly String baseDirectory;

        public ServerAssemblyLoadContext(string name, string baseDirectory) : base(name, false)
        {
            this.baseDirectory = baseDirectory;
        }

        protected override Assembly Load(AssemblyName assemblyName)
        {
            // A dependency named Foo is looked up as Foo.dll in baseDirectory. Returning null when
            // the file is missing lets the runtime fall back to the default context.
            var path = Path.Combine(baseDirectory, assemblyName.Name + ".dll");
            
            return !File.Exists(path) ? null : LoadFromAssemblyPath(path);
        }
    }
}
