/*
 * Layer provider for an explicitly chosen layer pair. The working set is the top layer plus the
 * layer to cover. The dielectric side is the single configured dielectric layer.
 */
namespace PatternsGen.Classes.Providers;
using PCB;
class SelectedLayerProvider : BaseLayerProvider
{
    public SelectedLayerProvider(ProgramData data) : base(data) { }
    public override IPCB_LayerSet Layers()
    {
        // The set starts empty so the result holds only the two configured layers and nothing from
        // the board.
        IPCB_LayerSet layers = IPCB_LayerSetUtilsHelper.EmptySet(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer));
        IPCB_LayerSetHelper.Include(layers, Data.Properties.LayerOnTop);
        IPCB_LayerSetHelper.Include(layers, Data.Properties.LayerToCover);
        return layers;
    }
    public override IPCB_LayerSet DielectricLayers()
    {
        return IPCB_LayerSetUtilsHelper.Factory(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer), Data.Properties.DielectricLayer);
    }
    public override V7_Layer SelectedDielectric()
    {
        return Data.Properties.DielectricLayer;
    }
}
