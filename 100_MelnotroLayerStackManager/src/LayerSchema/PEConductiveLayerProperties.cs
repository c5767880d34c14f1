/*
 * Material and component placement property keys for PE conductive layers.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class PEConductiveLayerProperties
    {
        public const string Material = "Material";
        public const string ComponentPlacement = "ComponentPlacement";
    }
}
