/*
 * Layer provider for when no working layer is chosen: it targets all electrical layers of the
 * printed-electronics stack, with the configured dielectric as the only dielectric.
 */
namespace PatternsGen.Classes.Providers;
using PCB;
class SelectedLayerNotSpecifiedProvider : BaseLayerProvider
{
    public SelectedLayerNotSpecifiedProvider(ProgramData data) : base(data) { }
    public override IPCB_LayerSet Layers()
    {
        return IPrintedElectronicsHelper.GetElectricalLayers(Data.PrintedElectronics);
    }
    public override IPCB_LayerSet DielectricLayers()
    {
        // Builds a set holding only the configured dielectric layer.
        return IPCB_LayerSetUtilsHelper.Factory(IPCB_ServerInterfaceHelper.LayerSet(GlobalVars.PCBServer), Data.Properties.DielectricLayer);
    }
    public override V7_Layer SelectedDielectric()
    {
        return Data.Properties.DielectricLayer;
    }
}
