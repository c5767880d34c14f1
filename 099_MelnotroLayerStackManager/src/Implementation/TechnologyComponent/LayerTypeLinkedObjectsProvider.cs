/*
 * Exposes the schema extensions of layer types and layer properties as name-keyed dictionaries,
 * looking each one up through the injected extension provider. Every call builds a new dictionary
 * with at most one entry. When the provider returns null, the dictionary comes back empty rather
 * than null.
 */
using System;
using System.Collections.Generic;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;

namespace Melnotro.LayerStackManager.Implementation.TechnologyComponent
{
    public class LayerTypeLinkedObjectsProvider : ILinkedObjectsProvider
    {
        private ILayerSchemaExtensionProvider LayerSchemaExtensionProvider { get; }

        public LayerTypeLinkedObjectsProvider(ILayerSchemaExtensionProvider layerSchemaExtensionProvider)
        {
            LayerSchemaExtensionProvider = layerSchemaExtensionProvider;
        }
        
        public IReadOnlyDictionary<string, object> GetLinkedObjectsForType(Guid typeId)
        {
            var dict = new Dictionary<string, object>();

            var layerTypeExt = LayerSchemaExtensionProvider.GetLayerTypeExtension(typeId);
            // A missing extension adds no key at all, so callers test whether the key exists
            // rather than checking for a null value.
            if (layerTypeExt is not null)
                dict["LayerTypeSchemaExtension"] = layerTypeExt;

            return dict;
        }

        public IReadOnlyDictionary<string, object> GetLinkedObjectsForProperty(PropertyId propertyId)
        {
            var dict = new Dictionary<string, object>();

            var layerPropertyExt = LayerSchemaExtensionProvider.GetLayerPropertyExtension(propertyId);
            if (layerPropertyExt is not null)
                dict["LayerPropertySchemaExtension"] = layerPropertyExt;

            return dict;
        }
    }
}
