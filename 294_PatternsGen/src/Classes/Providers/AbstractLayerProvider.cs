using PCB;

namespace PatternsGen.Classes.Providers;

/// <summary>
///     A class to provide layers.
/// </summary>
internal class AbstractLayerProvider
{
    /// <summary>
    ///     Gets all layers the primitive provider is geared to provide.
    /// </summary>
    /// <returns>Returns all layers the primitive provider is geared to provide.</returns>
    public virtual IPCB_LayerSet Layers()
    {
        // Base default: no layers, so callers receive null unless a subclass overrides it.
        return null;
    }

    /// <summary>
    ///     Gets dielectric layers.
    /// </summary>
    /// <returns>Returns dielectric layers.</returns>
    public virtual IPCB_LayerSet DielectricLayers()
    {
        return null;
    }

    /// <summary>
    ///     Gets a selected dielectric layer; 0 if it is not supported by the layer provider.
    /// </summary>
    /// <returns>Returns a dielectric layer.</returns>
    public virtual V7_Layer SelectedDielectric()
    {
        // eNoLayer is the 0 ID that BuildTool reads as "no selection, pick the lowest dielectric".
        return new(TV6_Layer.eV6_NoLayer);
    }
}
