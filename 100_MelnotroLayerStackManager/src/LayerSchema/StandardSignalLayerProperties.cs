/*
 * Component placement key, equal to the PE conductive one.
 */
namespace Melnotro.LayerStackManager.LayerSchema
{
    public static class StandardSignalLayerProperties
    {
        public const string ComponentPlacement = "ComponentPlacement";
    }
}
