namespace Melnotro.PCB.Dialogs.FabricationDialog.Models
{
    /// <summary>
    /// The Gerber dialog's settings: one section whose block is the Gerber X1 or X2 settings, as the
    /// document's Gerber version says.
    /// </summary>
    public class GerberDialogSettings : GerberSettingsBase
    {
        public GerberDialogSettings(string name, bool isAvailable)
            : base(name, isAvailable)
        {
        }
    }
}
