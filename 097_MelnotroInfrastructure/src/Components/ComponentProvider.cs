using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Melnotro.Infrastructure.AppDomains;

namespace Melnotro.Infrastructure.Components
{
    /// <summary>
    /// Keeps component descriptors in the order they were added; a descriptor whose id is already
    /// there is ignored.
    /// </summary>
    public class ComponentProvider : IComponentProvider
    {
        /// <summary>
        /// The static method an assembly's component class offers its descriptors through.
        /// </summary>
        private const string DescriptorsMethodName = "GetRuntimeComponentDescriptors";

        private readonly List<RuntimeComponentDescriptor> descriptors = new List<RuntimeComponentDescriptor>();

        public IEnumerable<RuntimeComponentDescriptor> Descriptors => descriptors.AsReadOnly();

        public void Add(RuntimeComponentDescriptor descriptor)
        {
            if (descriptor == null)
                throw new ArgumentNullException(nameof(descriptor));
            if (descriptors.All(d => !d.Id.Equals(descriptor.Id)))
                descriptors.Add(descriptor);
        }

        public void AddRange(IEnumerable<RuntimeComponentDescriptor> items)
        {
            foreach (var descriptor in items)
                Add(descriptor);
        }

        /// <summary>
        /// Loads every .dll under the directory and adds the descriptors that their static
        /// GetRuntimeComponentDescriptors() methods return. Files that are no .NET assembly are
        /// passed over; the resolver finds what those assemblies reference.
        /// </summary>
        public void AddFromDirectory(string directory, IAssemblyResolver assemblyResolver, SearchOption searchOption)
        {
            if (!Directory.Exists(directory))
                return;
            foreach (var file in Directory.GetFiles(directory, "*.dll", searchOption).OrderBy(f => f, StringComparer.OrdinalIgnoreCase))
            {
                Assembly assembly;
                try
                {
                    assembly = assemblyResolver?.Resolve(AssemblyName.GetAssemblyName(file).FullName) ?? Assembly.LoadFrom(file);
                }
                catch (BadImageFormatException)
                {
                    continue;
                }
                AddRange(GetDescriptors(assembly));
            }
        }

        internal static IEnumerable<RuntimeComponentDescriptor> GetDescriptors(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }
            foreach (var type in types)
            {
                // A type whose base or member signatures name an assembly this runtime cannot load
                // (Mono without WPF) fails only when its methods are looked up; it is skipped like
                // the types GetTypes could not load.
                MethodInfo method;
                try
                {
                    method = type.GetMethod(DescriptorsMethodName, BindingFlags.Public | BindingFlags.Static, null, Type.EmptyTypes, null);
                }
                catch (TypeLoadException)
                {
                    continue;
                }
                if (method == null || !typeof(IEnumerable<RuntimeComponentDescriptor>).IsAssignableFrom(method.ReturnType))
                    continue;
                if (method.Invoke(null, null) is IEnumerable<RuntimeComponentDescriptor> found)
                    foreach (var descriptor in found)
                        yield return descriptor;
            }
        }
    }
}
