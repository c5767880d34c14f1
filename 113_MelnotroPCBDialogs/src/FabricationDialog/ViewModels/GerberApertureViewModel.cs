using Melnotro.PCB.Dialogs.FabricationDialog.Models;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// The aperture being added or edited in the aperture dialog, with the Gerber settings it belongs
    /// to (whose units the dialog shows).
    /// </summary>
    public class GerberApertureViewModel : ApertureInfo
    {
        public GerberApertureViewModel(GerberSettingsViewModelBase<GerberSettingsBase> parentViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        public GerberSettingsViewModelBase<GerberSettingsBase> ParentViewModel { get; }
    }
}
