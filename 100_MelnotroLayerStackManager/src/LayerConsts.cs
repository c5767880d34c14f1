/*
 * Shared constants for precision digits and the default names of the top and bottom layers.
 */
namespace Melnotro.LayerStackManager {
	public class LayerConsts {
		public const int MetricPrecisionDigits = 5;
		public const int ImperialPrecisionDigits = 3;
		
		/// <summary>
		/// Single-layer boards and normal boards use different side names.
		/// </summary>
		public const string SingleLayerTopLayerName = "Top Side";
		public const string SingleLayerBottomLayerName = "Bottom Side";

		public const string NormalLayerTopLayerName = "Top Layer";
		public const string NormalLayerBottomLayerName = "Bottom Layer";
	}
}
