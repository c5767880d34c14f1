/*
 * Foil property keys for material, process, weight and copper orientation, all plain strings.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class StandardFoilLayerProperties
    {
        public const string Material = "Material";
        public const string Process = "Process";
        public const string Weight = "Weight";
        public const string CopperOrientation = "CopperOrientation";
    }
}
