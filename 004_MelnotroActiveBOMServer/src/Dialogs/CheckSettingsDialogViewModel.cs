/*
 * Wraps a CheckSettingsViewModel built from the given checks provider and allowance delegate, so
 * the BOM checks settings can be shown as a titled dialog.
 */
namespace Melnotro.ActiveBOM.Server.Dialogs
{
    using BOM.Validation;
    using Melnotro.BOM.Options;
    using BOM;
    using BOM.Common.UI.Dialogs.Core;
    using BOM.Common.UI.Utils;
    using ViewModels.Checking;
    using Melnotro.GarneZa.Server.ViewModels.Checking;

    public class CheckSettingsDialogViewModel : DialogViewModelBase
    {
        public override string Title => "BOM Checks";

        public CheckSettingsViewModel Settings { get; }
        
        public CheckSettingsDialogViewModel(IBomChecksProvider checksProvider, GetBomCheckAllowanceDelegate getBomCheckAllowance)
        {
            this.Settings = new CheckSettingsViewModel(checksProvider, getBomCheckAllowance);
        }
    }
}
