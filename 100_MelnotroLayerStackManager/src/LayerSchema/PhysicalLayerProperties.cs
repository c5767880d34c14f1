/*
 * Material, thickness and note property keys for physical layers.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class PhysicalLayerProperties
    {
        public const string Material = "Material";
        public const string Thickness = "Thickness";
        public const string Note = "Note";
    }
}
