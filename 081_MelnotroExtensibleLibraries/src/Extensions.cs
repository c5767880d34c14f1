/*
 * Extension helpers that derive readable names from metadata and entity definitions. The display
 * name of a property or type definition falls back to its programmatic name when the localized
 * text is empty. An entity's name is built by looking up, in order, the property names listed in
 * the type metadata, dropping null results and joining the rest with spaces.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Infrastructure.Globalization;
using Melnotro.Infrastructure.Collections;
using Melnotro.Infrastructure.Extensions;
using System;
using System.Linq;
using Melnotro.Infrastructure;

namespace Melnotro.ExtensibleLibraries
{
    public static class Extensions
    {
        /// <summary>
        /// The LString is cast to string, and PropertyName is used if the result is null or empty.
        /// PropertyDefinition.ActualDisplayName goes through this method.
        /// </summary>
        public static LString GetActualDisplayName(this IPropertyDefinition propertyDefinition)
        {
            string displayName = (string)propertyDefinition.DisplayName;
            if (string.IsNullOrEmpty(displayName)) { displayName = propertyDefinition.PropertyName; }
            return (LString)displayName;
        }
        /// <summary>
        /// Same fallback as the property overload, using TypeName when the localized name is empty.
        /// </summary>
        public static LString GetActualDisplayName(this ITypeDefinition typeDefinition)
        {
            string displayName = (string)typeDefinition.DisplayName;
            if (string.IsNullOrEmpty(displayName)) { displayName = typeDefinition.TypeName; }
            return (LString)displayName;
        }
        /// <summary>
        /// For example, with ShortDisplayNameProperties ["Code","Size"] and the properties
        /// {Code:"P1"}, the parts are ["P1"] and the result is "P1". Absent values therefore leave
        /// no stray spaces, and each part is joined through its ToString.
        /// </summary>
        public static string GetShortDisplayName(this IEntityDefinition entityDefinition, ITypeMetadata typeMetadata)
        {
            var parts = GetShortDisplayNameParts(entityDefinition, typeMetadata);
            return string.Join(" ", parts);
        }
        public static string GetDisplayName(this IEntityDefinition entityDefinition, ITypeMetadata typeMetadata)
        {
            var parts = GetDisplayNameParts(entityDefinition, typeMetadata);
            return string.Join(" ", parts);
        }
        /// <summary>
        /// Throws ArgumentNullException when either argument is null, and returns an empty array
        /// when the metadata lists no names. Lookups follow the listed order, and any name whose
        /// lookup yields null is dropped.
        /// </summary>
        public static object[] GetShortDisplayNameParts(this IEntityDefinition entityDefinition, ITypeMetadata typeMetadata)
        {
            if (entityDefinition == null) { throw new ArgumentNullException(nameof(entityDefinition)); }
            if (typeMetadata == null) { throw new ArgumentNullException(nameof(typeMetadata)); }

            var shortDisplayNameProperties = typeMetadata.ShortDisplayNameProperties;
            if (shortDisplayNameProperties == null || !shortDisplayNameProperties.Any()) { return new object[0]; }

            return shortDisplayNameProperties
                .Select(propertyName => entityDefinition.Properties.GetOrDefault(propertyName))
                .Where(v => v != null)
                .ToArray();
        }
        /// <summary>
        /// Same steps as GetShortDisplayNameParts, but it reads DisplayNameProperties.
        /// </summary>
        public static object[] GetDisplayNameParts(this IEntityDefinition entityDefinition, ITypeMetadata typeMetadata)
        {
            if (entityDefinition == null) { throw new ArgumentNullException(nameof(entityDefinition)); }
            if (typeMetadata == null) { throw new ArgumentNullException(nameof(typeMetadata)); }

            var displayNameProperties = typeMetadata.DisplayNameProperties;
            if (displayNameProperties == null || !displayNameProperties.Any()) { return new object[0]; }

            return displayNameProperties
                .Select(propertyName => entityDefinition.Properties.GetOrDefault(propertyName))
                .Where(v => v != null)
                .ToArray();
        }
    }
}
