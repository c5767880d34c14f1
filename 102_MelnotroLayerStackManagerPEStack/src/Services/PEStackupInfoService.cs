/*
 * Stackup information for PE documents. It creates PELayerStackInfo for stacks and gives PE
 * prepreg and core as the default isolation types. GetLayerAutoName tries outer overlay, coverlay
 * and solder mask names first. It then checks the top and bottom electric layers, surface finish
 * next to them, surface and outer layers, other surface finish, PE layers, isolation, and finally
 * a fallback. For the electric, PE and fallback cases, positionBase chooses between a default
 * numbered name and the layer's own number.
 */
using System;
using System.Linq;
using Melnotro.ExtensibleLibraries;
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.Implementation.DocumentServices;
using Melnotro.LayerStackManager.Services;

namespace Melnotro.LayerStackManager.PEStackup.Services
{
    internal class PEStackupInfoService : DefaultStackupInfoService
    {
        /// <summary>
        /// Pattern for PE layer names; {0} takes a number.
        /// </summary>
        private const string PeLayerPattern = "Layer {0}";

        public PEStackupInfoService(IStackupDocumentInternal document) : base(document)
        { }

        public override ILayerStackInfo CreateLayerStackInfo(IStackup stackup, Guid stackId)
        {
            return new PELayerStackInfo(Document.LayerSchema, stackup, stackId);
        }

        public override Guid GetDefaultIsolationLayerTypeId()
        {
            return PELayerSchemaTypes.PEPrepregLayerTypeId;
        }

        public override Guid GetDefaultIsolationCoreLayerTypeId()
        {
            return PELayerSchemaTypes.PECoreLayerTypeId;
        }

        public override string GetLayerAutoName(LayerId layerId, Guid? stackId = null, bool positionBase = false)
        {
            var layer = Stackup.GetLayer(layerId);

            // A missing layer throws rather than returning a name.
            if (layer is null)
                throw new ArgumentException($"Layer not found: {layerId}", nameof(layerId));

            // The stack comes from layerId.StackId, not from the stackId argument.
            var layerStackInfo = Stackup.Stacks.GetByKey(layerId.StackId).LayerStackInfo; 
            string layerName;

            if (TryGetOuterLayerName(layer, stackId, l => l.IsOverlay(), "Overlay", out layerName))
                return layerName;

            if (TryGetOuterLayerName(layer, stackId, l => l.IsBikiniCoverlay(), "Coverlay", out layerName))
                return layerName;

            // The solder mask check passes null instead of stackId.
            if (TryGetOuterLayerName(layer, null, l => l.IsSolderMask(), "Solder", out layerName))
                return layerName;

            // Example: the top electric layer with LayerNumber 3 and positionBase true gives
            // "Layer 3"; with positionBase false it gets the default name with start value 1.
            if (layer == layerStackInfo.TopElectricLayer)
            {
                if (!positionBase)
                    return CreateDefaultLayerName(PeLayerPattern, 1);
                return GetLayerName(layer, PeLayerPattern);
            }

            if (layer == layerStackInfo.BotElectricLayer)
            {
                if (!positionBase)
                    return CreateDefaultLayerName(PeLayerPattern, 1);
                return GetLayerName(layer, PeLayerPattern);
            }

            // Only a surface finish directly above the top electric layer gets this fixed name.
            if (layer.IsSurfaceFinish() && layer.GetLayerBelow() == layerStackInfo.TopElectricLayer)
                return "Top Surface Finish";

            if (layer.IsSurfaceFinish() && layer.GetLayerAbove() == layerStackInfo.BotElectricLayer)
                return "Bottom Surface Finish";

            if (layer == layerStackInfo.TopSurfaceLayer)
                return "Top Surface 1";

            if (layer == layerStackInfo.BotSurfaceLayer)
                return "Bottom Surface 1";

            // Start value 2 sits next to the fixed "Top Surface 1" given to the surface layer
            // above.
            if (layerStackInfo.TopOuterLayers.Contains(layer))
                return CreateDefaultLayerName("Top Surface {0}", 2);

            if (layerStackInfo.BotOuterLayers.Contains(layer))
                return CreateDefaultLayerName("Bottom Surface {0}", 2);

            if (layer.IsSurfaceFinish())
                return CreateDefaultLayerName("Surface Finish {0}", 1);

            if (layer.IsPELayer())
            {
                if (!positionBase)
                    return CreateDefaultLayerName(PeLayerPattern, 1);
                return GetLayerName(layer, PeLayerPattern);
            }

            if (layer.IsIsolation())
                return CreateDefaultLayerName("Dielectric {0}", 1);

            // Anything unmatched is named like a PE layer.
            if (!positionBase)
                return CreateDefaultLayerName(PeLayerPattern, 1);
            return GetLayerName(layer, PeLayerPattern);
        }

        private string GetLayerName(ILayer layer, string pattern)
        {
            // Without a layer number the current name is kept unchanged.
            if (!layer.LayerNumber.HasValue)
                return layer.Name;

            return string.Format(pattern, layer.LayerNumber);
        }
    }
}
