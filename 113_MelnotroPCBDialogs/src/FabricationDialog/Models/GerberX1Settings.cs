namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    /// <summary>
    /// The Gerber X1 block of the Gerber dialog's settings (its view model is built by the
    /// fabrication dialog's factory).
    /// </summary>
    public class GerberX1Settings : GerberSettingsBase
    {
        public GerberX1Settings(string name, bool isAvailable)
            : base(name, isAvailable)
        {
        }
    }
}
