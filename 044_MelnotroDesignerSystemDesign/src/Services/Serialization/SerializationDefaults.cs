using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Melnotro.Designer.SystemDesign.Services.Serialization.SerializationBinders;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Melnotro.Designer.SystemDesign.Services.Serialization
{
    /// <summary>
    /// The JSON settings a document's parts are read and written with. A part holding records of
    /// several kinds (a page's items, the logical objects) names each record's kind: with the stored
    /// kind names on, a record class marked with its drawing item type or logical type name is named
    /// by that (so the file does not depend on the class's name or assembly); any other class by
    /// its own name.
    /// </summary>
    public static class SerializationDefaults
    {
        private static readonly Lazy<StoredKindBinder> Binder = new Lazy<StoredKindBinder>(() => new StoredKindBinder(typeof(SerializationDefaults).Assembly));

        public static JsonSerializerSettings GetSerializerSettings(bool useStoredKindNames)
        {
            var settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.Auto,
                NullValueHandling = NullValueHandling.Ignore,
                MissingMemberHandling = MissingMemberHandling.Ignore,
                Formatting = Formatting.Indented,
            };

            if (useStoredKindNames)
                settings.SerializationBinder = Binder.Value;

            return settings;
        }

        /// <summary>
        /// Names the marked record classes by their stored kind and finds them again by it.
        /// </summary>
        private sealed class StoredKindBinder : ISerializationBinder
        {
            private readonly DefaultSerializationBinder fallback = new DefaultSerializationBinder();
            private readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>(StringComparer.Ordinal);
            private readonly Dictionary<Type, string> namesByType = new Dictionary<Type, string>();

            public StoredKindBinder(Assembly assembly)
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
                    var name = type.GetCustomAttribute<DrawingItemTypeSerializationAttribute>()?.ItemType.ToString()
                               ?? type.GetCustomAttribute<LogicalItemTypeSerializationAttribute>()?.TypeName;
                    if (name == null || typesByName.ContainsKey(name))
                        continue;

                    typesByName.Add(name, type);
                    namesByType.Add(type, name);
                }
            }

            public Type BindToType(string assemblyName, string typeName)
            {
                if (assemblyName == null && typeName != null && typesByName.TryGetValue(typeName, out var type))
                    return type;

                return fallback.BindToType(assemblyName, typeName);
            }

            public void BindToName(Type serializedType, out string assemblyName, out string typeName)
            {
                if (namesByType.TryGetValue(serializedType, out var name))
                {
                    assemblyName = null;
                    typeName = name;
                    return;
                }

                fallback.BindToName(serializedType, out assemblyName, out typeName);
            }
        }
    }
}
