using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Extensions;
using Melnotro.LayerStackManager.LayerSchema;
using DocumentConfig = Melnotro.LayerStackManager.Implementation.Document.Configuration.Config;

namespace Melnotro.LayerStackManager.Implementation.Editors
{
    /// <summary>
    /// A layer's copper orientation and material: the material reference property of its type
    /// (named by the type's schema extension), copying a material's values into the layer, and
    /// comparing the materials of two layers.
    /// </summary>
    public static class LayerHelper
    {
        /// <summary>The layer's copper orientation; copper lies above its dielectric unless the layer says otherwise.</summary>
        public static CopperOrientation GetCooperOrientation(this ILayer layer) =>
            layer?.Properties.GetOrDefault(nameof(CopperOrientation)) is CopperOrientation orientation ? orientation : CopperOrientation.Above;

        /// <summary>The property of the layer type that refers to the layer's material; null when the type has none.</summary>
        public static IPropertyMetadata GetLayerMaterialProperty(ITypeMetadata layerType)
        {
            var materialRefPropertyName = layerType?.GetSchemaExtension()?.MaterialRefPropertyName;
            return string.IsNullOrEmpty(materialRefPropertyName) ? null : layerType.DefaultProperties.Dictionary.GetOrDefault(materialRefPropertyName);
        }

        /// <summary>
        /// Makes the layer refer to <paramref name="material"/> and copies the material's values into
        /// its properties: a value the type's schema maps goes to the mapped layer property (none where
        /// the map says not to), any other goes to the imported material property
        /// ("Material." and its name). With <paramref name="keepLayerProperties"/>, values the layer
        /// already has are kept.
        /// </summary>
        public static void ApplyLayerMaterial(ITypeMetadata layerType, IDictionary<string, object> layerProperties, IEntity material, bool keepLayerProperties)
        {
            var extension = layerType?.GetSchemaExtension();
            var materialProperty = GetLayerMaterialProperty(layerType);
            if (materialProperty != null)
                layerProperties[materialProperty.PropertyName] = material?.Reference;
            if (material == null)
                return;

            foreach (var value in material.Properties)
            {
                var map = extension?.MaterialPropertyMaps.Dictionary.GetOrDefault(value.Key);
                if (map != null && map.DoNotMap)
                    continue;
                var layerPropertyName = map?.LayerPropertyName ?? DocumentConfig.ImportedMaterialPropertyNamePrefix + value.Key;
                if (keepLayerProperties && layerProperties.TryGetValue(layerPropertyName, out var current) && current != null)
                    continue;
                layerProperties[layerPropertyName] = value.Value;
            }
        }

        /// <summary>
        /// Two electric layers match when they have the same type, thickness, copper orientation and
        /// material; <paramref name="reason"/> tells the first difference.
        /// </summary>
        public static bool IsElectricalLayersEquals(ILayer layer1, ILayer layer2, bool compareMaterial, out string reason) =>
            AreEqual(layer1, layer2, compareMaterial, new[] { nameof(CopperOrientation) }, out reason);

        /// <summary>
        /// Two dielectric layers match when they have the same type, thickness, dielectric constant,
        /// loss tangent and material; <paramref name="reason"/> tells the first difference.
        /// </summary>
        public static bool IsDielectricLayersEquals(ILayer layer1, ILayer layer2, bool compareMaterial, out string reason) =>
            AreEqual(layer1, layer2, compareMaterial, new[] { DielectricLayerProperties.DielectricConstant, "LossTangent" }, out reason);

        private static bool AreEqual(ILayer layer1, ILayer layer2, bool compareMaterial, string[] propertyNames, out string reason)
        {
            reason = null;
            if (layer1 == null || layer2 == null)
            {
                reason = "Layer";
                return layer1 == layer2;
            }

            if (layer1.TypeId != layer2.TypeId)
                reason = "Type";
            else if (layer1.Thickness != layer2.Thickness)
                reason = "Thickness";
            else
                reason = propertyNames.FirstOrDefault(name => !Equals(layer1.Properties.GetOrDefault(name), layer2.Properties.GetOrDefault(name)));

            if (reason == null && compareMaterial)
            {
                var materialProperty = GetLayerMaterialProperty(layer1.Type);
                if (materialProperty != null &&
                    !Equals(layer1.Properties.GetOrDefault(materialProperty.PropertyName), layer2.Properties.GetOrDefault(materialProperty.PropertyName)))
                    reason = "Material";
            }

            return reason == null;
        }
    }
}
