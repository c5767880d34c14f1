using System;
using Melnotro.ExtensibleLibraries;
using Melnotro.Infrastructure.Presentation;
using Melnotro.Infrastructure.Validation;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI.LayerImageGeneration.Services;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using Melnotro.LayerStackManager.UI.Services;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    static class Helper
    {
        /// <summary>
        /// Gets common available layer types, for both frontside and backside layers. Retrievel of available types is done only for single side,
        /// assuming that both front and back side layers have the same set of available types. Types are grouped by "Group" attribute and lyaers
        /// are put to groups with its special existing types combo box, to allow user to easier select react layer types.
        /// </summary>
        /// <returns>List of available layer types grouped by "Group" attribute.</returns>
        public static IEnumerable<IGrouping<string, ITypeMetadata>> GetAvailableLayerTypeGroups(IStackupDocument document, Guid? stackId)
        {
            // No stack id, or no stack info for it, gives an empty sequence rather than null.
            IEnumerable<ITypeMetadata> allTypes = (stackId.HasValue ? document.Stackup.GetLayerStackInfo(stackId.Value)?.GetAvailableLayerTypesForStack() : null) ?? [];

            var availableLayerTypes = allTypes;

            // A null document counts as rigid-flex and keeps adhesive and stiffener types. Only a
            // document known not to be rigid-flex drops them.
            if (!(document?.IsRigidFlex2 ?? true))
            {
                availableLayerTypes = allTypes.Where(x => !x.IsAdhesive() && !x.IsStiffener()).ToArray();
            }
            
            // WATCH OUT:   We cannot group by type itself, because same types (FromLibrary and User) will have different family type "Compatibility".
            //              This is MetadataCompatibility not CompatibilityWith relationship which can also exist here.
            //              So in order to be able to update one layer from another (one created by compatibility, and the other choosed by design)
            //              we have to put them in the same group and give user choice.
            return 
                availableLayerTypes
                    .Where(t => !t.IsAbstract && !t.IsHidden())
                    .GroupBy(t => t.GetFirstGroupStartsWith("Compatibility"));
        }

        public static object GetLayerBrushOrResourceKey(ILayer layer, ILayerBrushResourceKeyProvider layerBrushResourceKeyProvider)
        {
            // The first Color value among the layer properties wins. Non-colour properties become
            // null and are skipped.
            Color? color = layer.Properties.Values
                .Select(p => p as Color?)
                .Where(x => x.HasValue)
                .FirstOrDefault();

            if (color != null)
            {
                // Map range from 0 to 0.5 to full color range
                return new SolidColorBrush(AdjustMaterialColor(color.Value));
            }

            // Without a colour property a resource key is returned instead of a brush, or null if
            // no provider is given.
            return layerBrushResourceKeyProvider?.GetBrushResourceKey(layer);
        }

        /// <summary>
        /// Scales scRGB channels so the 0 to 0.5 range maps to 0 to 1. When the brightest scaled
        /// channel exceeds 1, every channel is divided by it; otherwise the colour is left
        /// unchanged. For example, ScR 0.8, ScG 0.4 and ScB 0.2 become 1, 0.5 and 0.25. Alpha is
        /// left alone.
        /// </summary>
        private static Color AdjustMaterialColor(Color c)
        {
            // Assuming no color above 0.5 units will exist in material library

            const float range = 0.5f;

            float r = c.ScR / range;
            float g = c.ScG / range;
            float b = c.ScB / range;

            float max = Math.Max(r, Math.Max(g, b));
            if (max > 1.0f)
            {
                c.ScR = r / max;
                c.ScG = g / max;
                c.ScB = b / max;
            }

            return c;
        }

        /// <summary>
        /// Retrieves layer errors to show in fly over tooltip over layer.
        /// </summary>
        /// <returns>Tooltip for layer warning/errors.</returns>
        public static string ConstructLayerErrorMessage(IEnumerable<ValidationAnnotation> anotations)
        {
            var errorMessage = new StringBuilder("Layer error(s) found:\n");
            // Duplicate annotation texts are listed once, in order of first occurrence.
            var existingMessages = new HashSet<string>();

            foreach (var annotation in anotations)
            {
                if (!existingMessages.Contains(annotation.Content.ToString()))
                {
                    existingMessages.Add(annotation.Content.ToString());
                    errorMessage.Append($"{annotation.Content}\n");
                }
            }

            // With no annotations only the header line is returned, without its trailing newline.
            return errorMessage.ToString().Trim('\n');
        }
    }

}
