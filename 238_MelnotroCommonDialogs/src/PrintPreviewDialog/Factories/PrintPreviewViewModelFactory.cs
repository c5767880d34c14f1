/*
 * Creates view models for settings models, choosing by the model's runtime type. Each view model
 * gets the model, the repository and this factory, so it can build nested view models and reach
 * the shared Messenger. Unknown model types yield null. Both methods are virtual, so a subclass
 * can override them to handle further types.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;

using Infrastructure.Messaging.Implementation;
using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Factories
{
  public class PrintPreviewViewModelFactory : IPrintPreviewViewModelFactory
  {
    private IMessenger? messenger;
    /// <summary>
    /// Created on first access and then reused, so all callers of one factory instance share a
    /// single messenger.
    /// </summary>
    public IMessenger Messenger => this.messenger ??= new Messenger();

    public virtual IConfigurableSectionViewModel? Construct(IConfigurableSection model, IPrintSettingsRepository repository)
    {
      // A null model matches no case and falls through to return null.
      switch (model)
      {
        case GeneralSettings general:
          return new GeneralSettingsViewModel(general, repository, this);
      }

      // Any section type other than GeneralSettings has no view model here.
      return null;
    }

    public virtual IConfigurableSectionBlockViewModel? Construct(IConfigurableSectionBlock model, IPrintSettingsRepository repository)
    {
      switch (model)
      {
        case PrintersSettings printers:
          return new PrinterAndPresetsSettingsViewModel(printers, repository, this);
        case AreaToPrintSettings area:
          return new AreaToPrintSettingsViewModel(area, repository, this);
        case PageSettings page:
          return new PageSettingsViewModel(page, repository, this);
        case ScaleAndPositionSettings scale:
          return new ScaleAndPositionSettingsViewModel(scale, repository, this);
      }

      return null;
    }
  }
}
