using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Melnotro.Infrastructure.Adapters
{
    /// <summary>
    /// Knows the adapter classes (those marked with <see cref="AdapterAttribute"/>) and picks the
    /// one for an object: among the adapters whose source type the object is and whose target is
    /// the requested type (or derives from it), the one with the most derived source type wins,
    /// and among equals the one whose target is exactly the requested type.
    /// </summary>
    public class DefaultAdapterResolver
    {
        private readonly List<Registration> registrations = new List<Registration>();
        private readonly Dictionary<(Type, Type, AdapterKind), Type> resolved = new Dictionary<(Type, Type, AdapterKind), Type>();
        private readonly object sync = new object();

        /// <summary>Registers every class of the assembly marked with <see cref="AdapterAttribute"/>.</summary>
        public void RegisterAdapters(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                types = ex.Types.Where(t => t != null).ToArray();
            }

            lock (sync)
            {
                foreach (var type in types.Where(t => t.IsClass && !t.IsAbstract))
                    foreach (var attribute in type.GetCustomAttributes<AdapterAttribute>(false))
                        registrations.Add(new Registration(attribute, type));
                resolved.Clear();
            }
        }

        /// <summary>The adapter class for an object of <paramref name="sourceType"/>, or null.</summary>
        public virtual Type ResolveAdapterType(Type sourceType, Type targetType, AdapterKind kind)
        {
            lock (sync)
            {
                var key = (sourceType, targetType, kind);
                if (resolved.TryGetValue(key, out var adapterType))
                    return adapterType;

                var candidates = registrations
                    .Where(r => r.Attribute.Kind == kind
                                && targetType.IsAssignableFrom(r.Attribute.TargetType)
                                && r.Attribute.SourceType.IsAssignableFrom(sourceType))
                    .ToList();
                // Nearest source types: no other candidate's source type derives from theirs.
                var nearest = candidates.Where(c => !candidates.Any(o =>
                    o.Attribute.SourceType != c.Attribute.SourceType
                    && c.Attribute.SourceType.IsAssignableFrom(o.Attribute.SourceType))).ToList();
                var best = nearest.FirstOrDefault(r => r.Attribute.TargetType == targetType) ?? nearest.FirstOrDefault();
                adapterType = best?.AdapterType;
                resolved[key] = adapterType;
                return adapterType;
            }
        }

        private class Registration
        {
            public Registration(AdapterAttribute attribute, Type adapterType)
            {
                Attribute = attribute;
                AdapterType = adapterType;
            }

            public AdapterAttribute Attribute { get; }

            public Type AdapterType { get; }
        }
    }
}
