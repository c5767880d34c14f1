/*
 * Pairs an optional layer id, which may be null, with its display text.
 */
namespace Melnotro.LayerStackManager.Module.IppIntegration.Adapters
{
    public struct ConductiveLayerItem
    {
        public Guid? Id { get; set; }
        public string DisplayName { get; set; }
    }
}
