/*
 * Backs the color settings block of the print preview's advanced settings. The net override color
 * flag is read from the model and written through the PCB repository, and a successful set
 * announces a preview change. Reset to default and retrieve from PCB first ask for No/Yes
 * confirmation and then only send a message. AdvancedSettingsViewModel handles those messages by
 * calling the repository and announcing the preview change again. Save as default sends its
 * message without asking.
 */
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using CommsObjLibMessaging;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels
{
    public class ColorSettingsViewModel : BaseSettingsBlockViewModel<ColorSettings>
    {
        #region Constructors
        public ColorSettingsViewModel(ColorSettings model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Cast with as, so this is null when the repository passed to the constructor does not
        /// implement IPCBPrintPreviewRepository.
        /// </summary>
        public IPCBPrintPreviewRepository Repository => base.Repository as IPCBPrintPreviewRepository;
        #endregion

        #region Commands
        private ICommand resetToDefaultCommand;
        /// <summary>
        /// Created on first read and cached in the backing field, so bindings always get the same
        /// instance; the other two commands work the same way.
        /// </summary>
        public ICommand ResetToDefaultCommand => resetToDefaultCommand ?? (resetToDefaultCommand = new SimpleCommand(ResetToDefault));

        private ICommand retrieveLayerColorsFromPcbCommand;
        public ICommand RetrieveLayerColorsFromPcbCommand => retrieveLayerColorsFromPcbCommand ?? (retrieveLayerColorsFromPcbCommand = new SimpleCommand(RetrieveLayerColorsFromPcb));

        private ICommand saveAsDefaultCommand;
        public ICommand SaveAsDefaultCommand => saveAsDefaultCommand ?? (saveAsDefaultCommand = new SimpleCommand(SaveAsDefault));
        #endregion

        #region Properties
        public bool UseNetOverrideColor
        {
            get => Model.UseNetOverrideColor;
            set
            {
                // The preview-changed message is sent only when SetAndRun returns true; on false
                // nothing is broadcast.
                if (SetAndRun(model => model.UseNetOverrideColor, value, Repository.SetUseNetOverrideColor))
                {
                    Factory.Messenger.Send(new PreviewSettingsChangedNotificationMessage(this));
                }
            }
        }

        public override bool IsValid => true;
        #endregion

        #region Commands' Handler
        private void ResetToDefault()
        {
            string message1 = Resource.PrintPreviewDialog_Advanced_ColorSettings_ResetToDefault_Description;
            string message2 = Resource.PrintPreviewDialog_Advanced_ColorSettings_Override_Description;
            string title = Resource.PrintPreviewDialog_Advanced_ColorSettings_UpdateColors_Title;
            // Both descriptions are joined with a line break into one prompt; the reset message is
            // sent only on confirmation.
            if (MessageBox.ConfirmNoYes(message1 + Environment.NewLine + message2, title, null))
            {
                Factory.Messenger.Send(new AdvancedSettingsResetToDefaultMessage(this));
            }
        }

        private void RetrieveLayerColorsFromPcb()
        {
            string message1 = Resource.PrintPreviewDialog_Advanced_ColorSettings_RetrieveFromPcb_Description;
            string message2 = Resource.PrintPreviewDialog_Advanced_ColorSettings_Override_Description;
            string title = Resource.PrintPreviewDialog_Advanced_ColorSettings_UpdateColors_Title;
            // Same prompt layout and title as reset, sharing the override description; only the
            // message sent differs.
            if (MessageBox.ConfirmNoYes(message1 + Environment.NewLine + message2, title, null))
            {
                Factory.Messenger.Send(new AdvancedSettingsRetrieveLayerColorsMessage(this));
            }
        }

        private void SaveAsDefault()
        {
            // No confirmation here: the save message goes out first, then an information box with
            // a literal title.
            Factory.Messenger.Send(new AdvancedSettingsSaveAsDefaultMessage(this));
            Melnotro.Controls.Wpf.MessageBox.ShowInfo(Resource.PrintPreviewDialog_Advanced_ColorSettings_SaveAsDefault_Description, "Information");
        }
        #endregion
    }
}
