/*
 * Extends the shared print-preview factory so that schematic-specific settings models get their
 * own view models. Each Construct override checks the model's runtime type and builds the matching
 * view model with the same repository and this factory. Any other type is passed to the base
 * implementation.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Factories;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.SCH.Dialogs.PrintPreviewDialog.Models;
using Melnotro.SCH.Dialogs.PrintPreviewDialog.ViewModels;

namespace Melnotro.SCH.Dialogs.PrintPreviewDialog.Factories;

public class SHCPrintPreviewViewModelFactory : PrintPreviewViewModelFactory
{
    #region PrintPreviewViewModelFactory

    public override IConfigurableSectionViewModel Construct(
        IConfigurableSection model,
        IPrintSettingsRepository repository)
    {
        // Only DrawingsSettings is handled here; every other section type goes on to
        // base.Construct.
        return model switch
        {
            DrawingsSettings drawingsSettings => new DrawingsSettingsViewModel(drawingsSettings, repository, this),
            _ => base.Construct(model, repository)
        };
    }

    public override IConfigurableSectionBlockViewModel Construct(
        IConfigurableSectionBlock model,
        IPrintSettingsRepository repository)
    {
        return model switch
        {
            DrawingsBlockSettings drawingsBlockSettings => new DrawingsBlockViewModel(drawingsBlockSettings, repository, this),
            ExpansionBlockSettings expansionBlockSettings => new ExpansionBlockViewModel(expansionBlockSettings, repository, this),
            _ => base.Construct(model, repository)
        };
    }

    #endregion
}
