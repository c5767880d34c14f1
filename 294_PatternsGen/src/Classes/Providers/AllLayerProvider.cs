using PCB;

namespace PatternsGen.Classes.Providers;

/// <summary>
///     A class for capturing all copper layers.
/// </summary>
internal class AllLayerProvider : BaseLayerProvider
{
    public AllLayerProvider(ProgramData data)
        : base(data)
    {
    }

    /// <summary>
    ///     Gets all copper layers.
    /// </summary>
    /// <returns>Returns all copper layers.</returns>
    public override IPCB_LayerSet Layers()
    {
        // Layers() yields the electrical layers used as the crossover search space.
        return Data.PrintedElectronics.GetElectricalLayers();
    }

    /// <summary>
    ///     Gets all dielectric layers.
    /// </summary>
    /// <returns>Returns all dielectric layers.</returns>
    public override IPCB_LayerSet DielectricLayers()
    {
        // Also used by the merge and delete tools to pick the layers they touch.
        return Data.PrintedElectronics.GetDielectricalLayers();
    }
}
