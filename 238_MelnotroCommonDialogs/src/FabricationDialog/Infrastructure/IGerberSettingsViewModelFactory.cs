using Infrastructure.Messaging.Interfaces;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;

namespace Melnotro.Common.Dialogs.FabricationDialog.Infrastructure
{
    /// <summary>
    /// Builds the view models of the fabrication settings' sections and blocks; its messenger
    /// connects them.
    /// </summary>
    public interface IGerberSettingsViewModelFactory
    {
        IMessenger Messenger { get; }

        IConfigurableSectionViewModel Construct(IConfigurableSection model, IGerberSettingsRepositoryBase repository);

        IConfigurableSectionBlockViewModel Construct(IConfigurableSectionBlock model, IGerberSettingsRepositoryBase repository);
    }
}
