/*
 * Hooks the current AppDomain's assembly resolution for as long as the object is not disposed. A
 * failed load is answered first by an already loaded assembly whose name matches the request. If
 * there is none, it is answered by a file named after the simple name, from the first probe folder
 * that has one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Melnotro.Infrastructure.AppDomains
{
    /// <summary>
    /// Answers the current AppDomain's AssemblyResolve event from the given probe folders, in their
    /// order, until disposed.
    /// </summary>
    public class AssemblyResolver : IAssemblyResolver, IDisposable
    {
        private readonly string[] probeDirectories;
        private bool disposed;

        public AssemblyResolver(IEnumerable<string> probeDirectories)
        {
            // A null sequence counts as no folders, and null or empty entries are dropped, so
            // Path.Combine never sees them.
            this.probeDirectories = (probeDirectories ?? Enumerable.Empty<string>()).Where(d => !string.IsNullOrEmpty(d)).ToArray();
            AppDomain.CurrentDomain.AssemblyResolve += OnAssemblyResolve;
        }

        public Assembly Resolve(string assemblyName)
        {
            var name = new AssemblyName(assemblyName);
            var loaded = AppDomain.CurrentDomain.GetAssemblies()
                .FirstOrDefault(a => AssemblyName.ReferenceMatchesDefinition(name, a.GetName()));
            if (loaded != null)
                return loaded;
            foreach (var directory in probeDirectories)
            {
                var path = Path.Combine(directory, name.Name + ".dll");
                if (File.Exists(path))
                    return Assembly.LoadFrom(path);
            }
            // Null means this resolver has no answer for the name.
            return null;
        }

        public void Dispose()
        {
            if (disposed)
                return;
            // The flag is set before unhooking, so a second Dispose does nothing.
            disposed = true;
            AppDomain.CurrentDomain.AssemblyResolve -= OnAssemblyResolve;
        }

        private Assembly OnAssemblyResolve(object sender, ResolveEventArgs args) => Resolve(args.Name);
    }
}
