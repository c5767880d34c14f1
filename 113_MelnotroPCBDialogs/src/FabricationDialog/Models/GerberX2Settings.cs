namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    /// <summary>
    /// The Gerber X2 block of the Gerber dialog's settings (its view model is built by the
    /// fabrication dialog's factory).
    /// </summary>
    public class GerberX2Settings : GerberSettingsBase
    {
        public GerberX2Settings(string name, bool isAvailable)
            : base(name, isAvailable)
        {
        }
    }
}
