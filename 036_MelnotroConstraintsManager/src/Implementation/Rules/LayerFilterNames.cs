/*
 * Display strings for layer filters: four filter kinds and the top, middle and bottom layer names.
 * MidLayerName is "Middle", not the expression word "Mid".
 */
namespace Melnotro.ConstraintsManager.Implementation.Rules
{
    public static class LayerFilterNames
    {
        public const string AllLayersName = "All Layers";
        public const string TopMiddleBottomName = "Top/Middle/Bottom";
        public const string LayerSpecificName = "Layer Specific";
        public const string LayerImpedanceName = "Impedance";

        public const string TopLayerName = "Top";
        public const string MidLayerName = "Middle";
        public const string BottomLayerName = "Bottom";
    }
}
