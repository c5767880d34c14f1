/*
 * Provides the default column set for via span layer grids as five property names. These are the
 * enabled flag, name, layer number and type id from the attached properties, plus the
 * ILayer.Thickness member name.
 */
using System.Collections.Generic;
using Melnotro.LayerStackManager.UI.Controls.Implementation;

namespace Melnotro.LayerStackManager.UI.ViewModels
{
   public class ViaSpanLayerGridPropertyVisualMetadataProvider : LayerGridPropertyVisualMetadataProvider
   {
      protected override IEnumerable<string> DefaultColumnSet { get; } = new[]
      {
         LayerGridAttachedProperties.IsEnabledProperty.PropertyName,
         LayerGridAttachedProperties.NameProperty.PropertyName,
         LayerGridAttachedProperties.LayerNumberProperty.PropertyName,
         LayerGridAttachedProperties.TypeIdProperty.PropertyName,
         nameof(ILayer.Thickness)
      };
   }
}
