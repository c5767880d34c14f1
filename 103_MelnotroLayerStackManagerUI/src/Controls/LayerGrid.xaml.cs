/*
 * Defines the resource keys that the layer grid's theme resources are stored under: row height and
 * row style, column templates, editable and read-only cell templates, and one brush per kind of
 * layer. Each key is a ComponentResourceKey that pairs the LayerGrid type with a string id. WPF
 * uses the type to look the key up in the theme dictionary of the assembly that defines that type.
 * Two keys with the same type and id compare equal, so XAML that builds a key from those parts
 * resolves to the same resource as these static fields.
 */
using System.Windows;

namespace Melnotro.LayerStackManager.UI.Controls
{
	public static class LayerGridResourceKeys
	{
		/// <summary>
		/// Key for the height of a grid row. The resource type is whatever the theme stores under
		/// this id.
		/// </summary>
		public static readonly ComponentResourceKey LayerRowHeight = new(typeof(LayerGrid), "LayerRowHeight");
		public static readonly ComponentResourceKey LayerGridRowStyle = new(typeof(LayerGrid), "LayerGridRowStyle");
		/// <summary>
		/// Column-level templates: a default, a read-only default, and dedicated ones for the
		/// error, enabled and weight columns.
		/// </summary>
		public static readonly ComponentResourceKey DefaultColumnTemplate = new(typeof(LayerGrid), "DefaultColumnTemplate");
		public static readonly ComponentResourceKey DefaultReadOnlyColumnTemplate = new(typeof(LayerGrid), "DefaultReadOnlyColumnTemplate");
		public static readonly ComponentResourceKey HasOverallErrorsColumnTemplate = new(typeof(LayerGrid), "HasOverallErrorsColumnTemplate");
		public static readonly ComponentResourceKey IsEnabledColumnTemplate = new(typeof(LayerGrid), "IsEnabledColumnTemplate");
		public static readonly ComponentResourceKey WeightColumnTemplate = new(typeof(LayerGrid), "WeightColumnTemplate");

		/// <summary>
		/// Editable cell templates for the error indicator, the enabled flag and the layer type.
		/// </summary>
		public static readonly ComponentResourceKey HasOverallErrorsCellTemplate = new(typeof(LayerGrid), "HasOverallErrorsCellTemplate");
		public static readonly ComponentResourceKey IsEnabledCellTemplate = new(typeof(LayerGrid), "IsEnabledCellTemplate");
		public static readonly ComponentResourceKey LayerTypeCellTemplate = new(typeof(LayerGrid), "LayerTypeCellTemplate");

		/// <summary>
		/// Further cell templates, two of them read-only counterparts of the enabled and layer-type
		/// cells above.
		/// </summary>
		public static readonly ComponentResourceKey IsEnabledReadOnlyCellTemplate = new(typeof(LayerGrid), "IsEnabledReadOnlyCellTemplate");
		public static readonly ComponentResourceKey LayerTypeReadOnlyCellTemplate = new(typeof(LayerGrid), "LayerTypeReadOnlyCellTemplate");
		public static readonly ComponentResourceKey WeightCellTemplate = new(typeof(LayerGrid), "WeightCellTemplate");
		public static readonly ComponentResourceKey SurfaceFinishMaterialCellTemplate = new(typeof(LayerGrid), "SurfaceFinishMaterialCellTemplate");

		/// <summary>
		/// One brush key per layer kind, plus a default. Code that picks a brush must map each
		/// layer kind to one of these fields.
		/// </summary>
		public static readonly ComponentResourceKey DefaultLayerBrush = new(typeof(LayerGrid), "DefaultLayerBrush");
		public static readonly ComponentResourceKey OverlayLayerBrush = new(typeof(LayerGrid), "OverlayLayerBrush");
		public static readonly ComponentResourceKey SolderMaskLayerBrush = new(typeof(LayerGrid), "SolderMaskLayerBrush");
		public static readonly ComponentResourceKey SurfaceFinishLayerBrush = new(typeof(LayerGrid), "SurfaceFinishLayerBrush");
		public static readonly ComponentResourceKey ElectricLayerBrush = new(typeof(LayerGrid), "ElectricLayerBrush");
		public static readonly ComponentResourceKey IsolationLayerBrush = new(typeof(LayerGrid), "IsolationLayerBrush");
		public static readonly ComponentResourceKey PrepregLayerBrush = new(typeof(LayerGrid), "PrepregLayerBrush");
		public static readonly ComponentResourceKey CoreLayerBrush = new(typeof(LayerGrid), "CoreLayerBrush");
		public static readonly ComponentResourceKey AdhesiveLayerBrush = new(typeof(LayerGrid), "AdhesiveLayerBrush");
		public static readonly ComponentResourceKey PlatingLayerBrush = new(typeof(LayerGrid), "PlatingLayerBrush");
		public static readonly ComponentResourceKey StiffenerLayerBrush = new(typeof(LayerGrid), "StiffenerLayerBrush");
		public static readonly ComponentResourceKey MiscLayerBrush = new(typeof(LayerGrid), "MiscLayerBrush");
		public static readonly ComponentResourceKey MarkingLayerBrush = new(typeof(LayerGrid), "MarkingLayerBrush");
	}
}
