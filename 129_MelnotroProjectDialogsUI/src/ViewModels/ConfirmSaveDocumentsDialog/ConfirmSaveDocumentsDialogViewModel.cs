/*
 * Holds the confirm-save dialog's document rows and its window size. Initialize must run first,
 * because IsSingleDocument, the default lengths and the settings calls all read Documents. Lengths
 * pass through SetLengthForHeightWidth, so a zero, negative, NaN or infinite value falls back to
 * the default for the current document count. OK stores true as the dialog service's result and
 * closes the dialog.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.Core;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog
{
    /// <summary>
    /// The dialog asking what is done with the modified documents before the project is
    /// transferred: one row per document, a decision for all of them at once, and its size kept in
    /// the user's settings (smaller for a single document).
    /// </summary>
    public class ConfirmSaveDocumentsDialogViewModel : DialogViewModelBase
    {
        private readonly IMainDialogService dialogService;
        private readonly IUISettingsManager uiSettingsManager;
        /// <summary>
        /// These many-document defaults hold only until Initialize recomputes them for the actual
        /// rows.
        /// </summary>
        private double dialogWidth = UiSettingsConstants.Defaults.DialogWidth;
        private double dialogHeight = UiSettingsConstants.Defaults.DialogHeight;

        public ConfirmSaveDocumentsDialogViewModel(IMainDialogService dialogService, IUISettingsManager uiSettingsManager)
        {
            this.dialogService = dialogService;
            this.uiSettingsManager = uiSettingsManager;
            OkCommand = new SimpleCommand(() => { dialogService.Result = true; dialogService.Close(); });
            // Each row's Decision setter writes to the host's document info and raises a change
            // only when the decision differs.
            SetAllCommand = new RelayCommand<TSaveDocumentDecision>(decision => Documents.ForEach(d => d.Decision = decision));
        }

        public List<SaveDocumentInfoViewModel> Documents { get; private set; } = new List<SaveDocumentInfoViewModel>();

        public bool IsSingleDocument => Documents.Count == 1;

        public ICommand OkCommand { get; }

        /// <summary>Gives every document the decision passed.</summary>
        public ICommand SetAllCommand { get; }

        public double DialogWidth { get => dialogWidth; set => SetLengthForHeightWidth(ref dialogWidth, value, DefaultWidth, nameof(DialogWidth)); }

        public double DialogHeight { get => dialogHeight; set => SetLengthForHeightWidth(ref dialogHeight, value, DefaultHeight, nameof(DialogHeight)); }

        private double DefaultWidth => IsSingleDocument ? UiSettingsConstants.Defaults.SingleDocumentDialogWidth : UiSettingsConstants.Defaults.DialogWidth;

        /// <summary>
        /// Documents[0] is read only when there is exactly one document. That single row gets a
        /// different height depending on whether saving to the server is offered for it.
        /// </summary>
        private double DefaultHeight => !IsSingleDocument ? UiSettingsConstants.Defaults.DialogHeight
            : Documents[0].CanSaveToServer ? UiSettingsConstants.Defaults.SingleDocumentDialogHeight
            : UiSettingsConstants.Defaults.SingleDocumentWithoutSaveToServerDialogHeight;

        public void Initialize(IEnumerable<SaveDocumentInfoViewModel> documents)
        {
            Documents = documents.ToList();
            // The defaults are set after Documents is replaced because they depend on the new
            // count. Calling LoadUISettings afterwards lets a saved size override them.
            DialogWidth = DefaultWidth;
            DialogHeight = DefaultHeight;
            // Documents and IsSingleDocument are not raised by their own setters, so they are
            // announced here.
            OnPropertyChanged(nameof(Documents));
            OnPropertyChanged(nameof(IsSingleDocument));
        }

        /// <summary>The size of the many-documents dialog is the user's; a single document's is fixed.</summary>
        public void LoadUISettings()
        {
            if (!IsSingleDocument)
                uiSettingsManager.LoadDialogProperties(this, UiSettingsConstants.Names.Dialog, nameof(DialogWidth), nameof(DialogHeight));
        }

        public void SaveUISettings()
        {
            if (!IsSingleDocument)
                uiSettingsManager.SaveDialogProperties(this, UiSettingsConstants.Names.Dialog, nameof(DialogWidth), nameof(DialogHeight));
        }
    }
}
