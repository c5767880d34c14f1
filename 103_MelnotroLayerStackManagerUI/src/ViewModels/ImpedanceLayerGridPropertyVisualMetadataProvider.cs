/*
 * Replaces the default column set of the base layer grid metadata provider for the impedance layer
 * grid. It lists the enabled flag, layer number, name and type id attached properties, followed by
 * material, weight, thickness, dielectric constant and copper orientation, in that order.
 */
using Melnotro.LayerStackManager.UI.Controls.Implementation;
using System.Collections.Generic;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
    public class ImpedanceLayerGridPropertyVisualMetadataProvider : LayerGridPropertyVisualMetadataProvider
    {
        #region Overrides of LayerGridPropertyVisualMetadataProvider

        protected override IEnumerable<string> DefaultColumnSet { get; } =
        [
            LayerGridAttachedProperties.IsEnabledProperty.PropertyName,
            LayerGridAttachedProperties.LayerNumberProperty.PropertyName,
            LayerGridAttachedProperties.NameProperty.PropertyName,
            LayerGridAttachedProperties.TypeIdProperty.PropertyName,
            "Material",
            "Weight",
            "Thickness",
            "DielectricConstant",
            "CopperOrientation"
        ];

        #endregion
    }
}
