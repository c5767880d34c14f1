/*
 * Wraps a DrawingsSettings model for the drawings tab and adds nothing to the base settings view
 * model: the constructor only forwards the model, repository and factory.
 */
namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.ViewModels
{
    using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
    using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
    using Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;

    public class DrawingsSettingsViewModel : BaseSettingsViewModel<DrawingsSettings>
    {
        public DrawingsSettingsViewModel(
            DrawingsSettings model,
            IPrintSettingsRepository repository,
            IPrintPreviewViewModelFactory factory) : base(model, repository, factory)
        {
        }
    }
}
