using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using CommsObjLibMessaging;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    /// View Model for print preview's advanced settings.
    /// </summary>
    public class AdvancedSettingsViewModel : BaseSettingsViewModel<AdvancedSettings>
    {
        #region Constructors
        /// <summary>
        /// Create instance of AdvancedSettingsViewModel class.
        /// </summary>
        /// <param name="model">Advanced settings model.</param>
        /// <param name="repository">Print preview data repository.</param>
        /// <param name="factory">Print preview sub-viewmodels factory.</param>
        public AdvancedSettingsViewModel(AdvancedSettings model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Advanced repository.
        /// </summary>
        public IPCBPrintPreviewRepository Repository => base.Repository as IPCBPrintPreviewRepository;
        #endregion

        #region Protected Methods
        /// <summary>
        /// Register required messenger handlers.
        /// </summary>
        protected override void SubscribeMessenger()
        {
            // Base handlers register first; UnsubscribeMessenger removes them last, so the two
            // lists mirror each other.
            base.SubscribeMessenger();
            // These messages come from ColorSettingsViewModel commands; reset and retrieve are
            // sent only after the user confirms.
            Factory.Messenger.Register<AdvancedSettingsResetToDefaultMessage>(this, OnResetToDefaultMessage);
            Factory.Messenger.Register<AdvancedSettingsSaveAsDefaultMessage>(this, OnSaveAsDefaultMessage);
            Factory.Messenger.Register<AdvancedSettingsRetrieveLayerColorsMessage>(this, OnRetrieveLayerColors);
        }

        /// <summary>
        /// Unregister messenger handlers.
        /// </summary>
        protected override void UnsubscribeMessenger()
        {
            Factory.Messenger.Unregister<AdvancedSettingsResetToDefaultMessage>(this, OnResetToDefaultMessage);
            Factory.Messenger.Unregister<AdvancedSettingsSaveAsDefaultMessage>(this, OnSaveAsDefaultMessage);
            Factory.Messenger.Unregister<AdvancedSettingsRetrieveLayerColorsMessage>(this, OnRetrieveLayerColors);
            // Base unregistration runs last, mirroring SubscribeMessenger.
            base.UnsubscribeMessenger();
        }
        #endregion

        #region Message Handler
        /// <summary>
        /// Retrieve layer colors message handler.
        /// </summary>
        /// <param name="message">Message data.</param>
        private void OnRetrieveLayerColors(AdvancedSettingsRetrieveLayerColorsMessage message)
        {
             // Repository is null unless it implements IPCBPrintPreviewRepository; the change is
             // then skipped but the notification still goes out.
             Repository?.RetrieveLayerColorsFromPcb();
             // Announces that preview settings changed, so listeners can refresh.
             Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }

        /// <summary>
        /// Reset to default submit message handler.
        /// </summary>
        /// <param name="message">Message data.</param>
        private void OnResetToDefaultMessage(AdvancedSettingsResetToDefaultMessage message)
        {
            Repository?.ResetAdvancedSettingsToDefault();
            // Reset alters settings, so listeners are told as well.
            Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
        }

        /// <summary>
        /// Save current advanced settings as default message handler.
        /// </summary>
        /// <param name="message">Message data.</param>
        private void OnSaveAsDefaultMessage(AdvancedSettingsSaveAsDefaultMessage message)
        {
            // Current values stay the same, so no change notification is sent.
            Repository?.SaveAdvancedSettingsAsDefault();
        }
        #endregion
    }
}
