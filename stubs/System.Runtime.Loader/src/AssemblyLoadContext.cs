// Stand-in for System.Runtime.Loader.AssemblyLoadContext (System.Runtime.Loader), which net48 and
// Mono do not have. It holds only the members that the code of this tree calls, and does their work
// with what net48 offers: an assembly is loaded from its path (Assembly.LoadFrom), and a dependency
// of an assembly of this context that the runtime cannot find is asked of the context's Load.
// net48 cannot unload assemblies, so a collectible context is not supported.
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace System.Runtime.Loader
{
    public abstract class AssemblyLoadContext
    {
        private readonly HashSet<Assembly> assemblies = new HashSet<Assembly>();

        [ThreadStatic]
        private static HashSet<String> resolving;

        protected AssemblyLoadContext(String name, Boolean isCollectible)
        {
            if (isCollectible)
                throw new NotSupportedException("Collectible assembly load contexts are not supported on this runtime.");

            Name = name;
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        internal String Name { get; }

        /// <summary>
        /// Returns the assembly for a dependency that this context provides, or null to leave it to
        /// the runtime's own lookup.
        /// </summary>
        protected virtual Assembly Load(AssemblyName assemblyName)
        {
            return null;
        }

        public Assembly LoadFromAssemblyPath(String assemblyPath)
        {
            if (assemblyPath == null)
                throw new ArgumentNullException(nameof(assemblyPath));
            if (!Path.IsPathRooted(assemblyPath))
                throw new ArgumentException($"The path `{assemblyPath}` is not absolute.", nameof(assemblyPath));

            var assembly = Assembly.LoadFrom(assemblyPath);
            lock (assemblies)
                assemblies.Add(assembly);
            return assembly;
        }

        private Boolean Owns(Assembly assembly)
        {
            lock (assemblies)
                return assemblies.Contains(assembly);
        }

        // The runtime asks here for a dependency it could not find. The context answers for the
        // assemblies it loaded; when the runtime does not name the requesting assembly, every
        // context may answer.
        private Assembly OnAssemblyResolve(Object sender, ResolveEventArgs args)
        {
            if (args.RequestingAssembly != null && !Owns(args.RequestingAssembly))
                return null;

            resolving ??= new HashSet<String>(StringComparer.OrdinalIgnoreCase);
            var key = Name + "|" + args.Name;
            if (!resolving.Add(key))
                return null;
            try
            {
                return Load(new AssemblyName(args.Name));
            }
            finally
            {
                resolving.Remove(key);
            }
        }
    }
}
