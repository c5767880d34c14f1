/*
 * Reacts to printer messages for the general settings. A request to make a printer the default is
 * passed straight to the repository. A printer-settings change first shows that printer's settings
 * through the repository and continues only when that call returns true: it then applies the
 * settings, refreshes every settings block and announces that the preview collection changed.
 * Handlers are registered after the base ones and removed before them.
 */
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Models;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
/// <summary>
/// Implements the logic to display/changing general print settings
/// </summary>
public sealed class GeneralSettingsViewModel : BaseSettingsViewModel<GeneralSettings>
{
    public GeneralSettingsViewModel(
        GeneralSettings settings,
        IPrintSettingsRepository repository,
        IPrintPreviewViewModelFactory factory)
        : base(settings, repository, factory)
    { }

    protected override void SubscribeMessenger()
    {
        base.SubscribeMessenger();
        Factory.Messenger.Register<SetPrinterAsDefaultMessage>(this, OnSetPrinterAsDefaultMessage);
        Factory.Messenger.Register<PrinterSettingsChangedMessage>(this, OnPrinterSettingsChangedMessage);
    }

    protected override void UnsubscribeMessenger()
    {
        Factory.Messenger.Unregister<SetPrinterAsDefaultMessage>(this, OnSetPrinterAsDefaultMessage);
        Factory.Messenger.Unregister<PrinterSettingsChangedMessage>(this, OnPrinterSettingsChangedMessage);
        base.UnsubscribeMessenger();
    }

    private void OnPrinterSettingsChangedMessage(PrinterSettingsChangedMessage message)
    {
        // A false result stops here, so nothing is applied, no block is refreshed and no message
        // is sent.
        if (!Repository.ShowPrinterSettings(message.Printer))
        {
            return;
        }

        Repository.ApplyPrinterSettings(message.Printer);

        // without assigning Model every time we have current state of the settings
        foreach (var settingsBlock in SettingsBlocks)
        {
            // Initialize runs before Invalidate so each block has re-read its state before its
            // bindings are told to refresh.
            settingsBlock.Initialize();
            settingsBlock.Invalidate();
        }

        // Sent once after all blocks are refreshed, not once per block.
        Factory.Messenger.Send(new PreviewsCollectionChangedNotificationMessage(this));
    }

    private void OnSetPrinterAsDefaultMessage(SetPrinterAsDefaultMessage message)
    {
        Repository.SetPrinterAsDefault(message.Printer);
    }
}
