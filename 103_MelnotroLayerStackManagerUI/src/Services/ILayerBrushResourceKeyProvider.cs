namespace Melnotro.LayerStackManager.UI.Services
{
    /// <summary>The resource key of the brush a layer without a colour of its own is painted with.</summary>
    public interface ILayerBrushResourceKeyProvider
    {
        object GetBrushResourceKey(ILayer layer);
    }
}
