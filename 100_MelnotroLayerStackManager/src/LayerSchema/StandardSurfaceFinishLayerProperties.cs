/*
 * Material and process keys; Process equals the foil Process string.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class StandardSurfaceFinishLayerProperties
    {
        public const string Material = "Material";
        public const string Process = "Process";
    }
}
