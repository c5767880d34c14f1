using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    /// The advanced settings' designator block: whether physical designators are printed (kept in
    /// the block, which the repository saves).
    /// </summary>
    public class DesignatorPrintSettingsViewModel : BaseSettingsBlockViewModel<DesignatorPrintSettings>
    {
        public DesignatorPrintSettingsViewModel(DesignatorPrintSettings model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }

        public override bool IsValid => true;

        public bool PrintPhysicalDesignators
        {
            get => Model.PrintPhysicalDesignators;
            set
            {
                Model.PrintPhysicalDesignators = value;
                RaisePropertyChanged();
            }
        }
    }
}
