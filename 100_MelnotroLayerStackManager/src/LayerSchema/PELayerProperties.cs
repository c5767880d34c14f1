/*
 * Material property key for PE layers; equal to other Material keys.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class PELayerProperties
    {
        public const string Material = "Material";
    }
}
