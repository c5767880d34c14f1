/*
 * Holds one layer type's schema extension: its groups, its property extensions keyed by
 * PropertyId, the name of its material reference property, and its material property maps keyed by
 * material property name. The explicit interface members give callers read-only views instead of
 * the mutable collections.
 */
using System;
using System.Collections.Generic;

using Melnotro.Infrastructure.Extensions;
using Melnotro.Infrastructure.Collections;
using Melnotro.ExtensibleLibraries;

namespace Melnotro.LayerStackManager.LayerSchema
{
    public class LayerTypeSchemaExtension : ILayerTypeSchemaExtension
    {
        public Guid LayerTypeId { get; set; }

        public HashSet<string> Groups { get; } = new HashSet<string>();

        public HashedCollection<PropertyId, LayerPropertySchemaExtension> PropertyExtensions { get; }
            = new HashedCollection<PropertyId, LayerPropertySchemaExtension>(pe => pe.PropertyId);

        public string MaterialRefPropertyName { get; set; }

        public HashedCollection<string, MaterialPropertyMap> MaterialPropertyMaps { get; }
            = new HashedCollection<string, MaterialPropertyMap>(mpm => mpm.MaterialPropertyName);

        IReadOnlyHashedCollection<string, IMaterialPropertyMap> ILayerTypeSchemaExtension.MaterialPropertyMaps =>
            MaterialPropertyMaps.AsGeneralizedReadOnlyHashedCollection<string, MaterialPropertyMap, IMaterialPropertyMap>();

        IEnumerable<string> ILayerTypeSchemaExtension.Groups => Groups;
    }
}
