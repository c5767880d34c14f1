using Melnotro.Common.Dialogs.FabricationDialog.Infrastructure;
using Melnotro.Common.Dialogs.FabricationDialog.Repositories;
using Melnotro.Common.Dialogs.FabricationDialog.ViewModels;
using Melnotro.PCB.Dialogs.FabricationDialog.Models;

namespace Melnotro.PCB.Dialogs.FabricationDialog.ViewModels
{
    /// <summary>
    /// The Gerber dialog: its settings section, whose block (the X1 or X2 settings) the factory
    /// builds over the repository.
    /// </summary>
    public class GerberDialogSettingsViewModel : BaseSettingsViewModel<GerberDialogSettings, IGerberSettingsRepository>
    {
        public GerberDialogSettingsViewModel(GerberDialogSettings model, IGerberSettingsRepository repository, IGerberSettingsViewModelFactory factory)
            : base(model, repository, factory)
        {
        }
    }
}
