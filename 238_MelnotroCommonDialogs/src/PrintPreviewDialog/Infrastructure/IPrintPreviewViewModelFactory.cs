using Infrastructure.Messaging.Interfaces;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure
{
    /// <summary>
    /// Builds the view models of the print settings' sections and blocks (null for a model it does
    /// not know); its messenger connects them.
    /// </summary>
    public interface IPrintPreviewViewModelFactory
    {
        IMessenger Messenger { get; }

        IConfigurableSectionViewModel Construct(IConfigurableSection model, IPrintSettingsRepository repository);

        IConfigurableSectionBlockViewModel Construct(IConfigurableSectionBlock model, IPrintSettingsRepository repository);
    }
}
