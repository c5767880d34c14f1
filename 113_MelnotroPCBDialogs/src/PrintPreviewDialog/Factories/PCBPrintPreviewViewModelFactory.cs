using Melnotro.Common.Dialogs.PrintPreviewDialog.Factories;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels.PagesAndLayers;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.Factories
{
    /// <summary>
    /// The PCB print preview's view models: the common sections and blocks, and the PCB's pages and
    /// advanced sections with their blocks (pages and layers, page options, colours, designators,
    /// font replacement).
    /// </summary>
    public class PCBPrintPreviewViewModelFactory : PrintPreviewViewModelFactory
    {
        public override IConfigurableSectionViewModel Construct(IConfigurableSection model, IPrintSettingsRepository repository)
        {
            switch (model)
            {
                case PagesSettings pages:
                    return new PagesSettingsViewModel(pages, repository, this);
                case AdvancedSettings advanced:
                    return new AdvancedSettingsViewModel(advanced, repository, this);
            }
            return base.Construct(model, repository);
        }

        public override IConfigurableSectionBlockViewModel Construct(IConfigurableSectionBlock model, IPrintSettingsRepository repository)
        {
            switch (model)
            {
                case PagesTabContent pages:
                    return new PagesViewModel(pages, repository, this);
                case AdvancedPageOptionsSettings options:
                    return new AdvancedPageOptionsSettingsViewModel(options, repository, this);
                case ColorSettings colors:
                    return new ColorSettingsViewModel(colors, repository, this);
                case DesignatorPrintSettings designators:
                    return new DesignatorPrintSettingsViewModel(designators, repository, this);
                case ReplaceFontsSettings fonts:
                    return new ReplaceFontsSettingsViewModel(fonts, repository, this);
            }
            return base.Construct(model, repository);
        }
    }
}
