/*
 * Maps a layer to the resource key of its layer grid brush by testing the layer's category
 * predicates in a fixed order and returning the key of the first one that holds.
 */
using Melnotro.LayerStackManager.LayerSchema;
using Melnotro.LayerStackManager.UI.Controls;

namespace Melnotro.LayerStackManager.UI.Services
{
    /// <summary>
    /// The layer stack manager's layer brushes: one key of <see cref="LayerGridResourceKeys"/> per
    /// layer category, the default brush for a layer of none.
    /// </summary>
    public class DefaultLayerBrushResourceKeyProvider : ILayerBrushResourceKeyProvider
    {
        public object GetBrushResourceKey(ILayer layer)
        {
            if (layer.IsOverlay()) return LayerGridResourceKeys.OverlayLayerBrush;
            if (layer.IsSolderMask()) return LayerGridResourceKeys.SolderMaskLayerBrush;
            if (layer.IsSurfaceFinish()) return LayerGridResourceKeys.SurfaceFinishLayerBrush;
            if (layer.IsElectric()) return LayerGridResourceKeys.ElectricLayerBrush;
            // Prepreg and core are tested before the general isolation check, so an isolation
            // layer that is also prepreg or core gets the more specific brush. The first matching
            // test always wins.
            if (layer.IsIsolationPrepreg()) return LayerGridResourceKeys.PrepregLayerBrush;
            if (layer.IsIsolationCore()) return LayerGridResourceKeys.CoreLayerBrush;
            if (layer.IsIsolation()) return LayerGridResourceKeys.IsolationLayerBrush;
            if (layer.IsAdhesive()) return LayerGridResourceKeys.AdhesiveLayerBrush;
            if (layer.IsPlating()) return LayerGridResourceKeys.PlatingLayerBrush;
            if (layer.IsStiffener()) return LayerGridResourceKeys.StiffenerLayerBrush;
            if (layer.IsMarking()) return LayerGridResourceKeys.MarkingLayerBrush;
            if (layer.IsMisc()) return LayerGridResourceKeys.MiscLayerBrush;
            return LayerGridResourceKeys.DefaultLayerBrush;
        }
    }
}
