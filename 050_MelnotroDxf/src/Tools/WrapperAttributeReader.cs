/*
 * Looks up the wrapped class name declared by an entity type's WrapperAttribute and caches it per
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.Runtime;

namespace Melnotro.Dxf.Tools
{
    public static class WrapperAttributeReader
    {
        public static string GetEntityName(Entity entity)
        {
            return AddAndGetEntityName(entity.GetType());
        }

        private static readonly Dictionary<Type, string> types = new Dictionary<Type, string>();
        /// <summary>
        /// Inherited attributes count as well; a type without the attribute caches string.Empty,
        /// and each type is reflected over only on its first lookup.
        /// </summary>
        private static string AddAndGetEntityName(Type entityType)
        {
            if (!types.ContainsKey(entityType))
            {
                WrapperAttribute attribute = entityType.GetCustomAttributes(typeof(WrapperAttribute), true).FirstOrDefault()
                                           as WrapperAttribute;
                types.Add(entityType, attribute?.WrappedClass ?? string.Empty);
            }

            return types[entityType];
        }
    }
}
