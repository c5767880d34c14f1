using Melnotro.PCB.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Messages;
using Melnotro.PCB.Dialogs.PrintPreviewDialog.Models;
using Melnotro.PCB.Dialogs.Properties;
using Melnotro.Common.Dialogs.PrintPreviewDialog.Infrastructure;
using Melnotro.Common.Dialogs.PrintPreviewDialog.ViewModels;
using System.Runtime.CompilerServices;
using CommsObjLibMessaging;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Dialogs.PrintPreviewDialog.ViewModels
{
    /// <summary>
    /// View Model for print preview's advanced page options settings block.
    /// </summary>
    public class AdvancedPageOptionsSettingsViewModel : BaseSettingsBlockViewModel<AdvancedPageOptionsSettings>
    {
        #region Constructors
        /// <summary>
        /// Create instance of AdvancedPageOptionsSettingsViewModel class.
        /// </summary>
        /// <param name="model">Page options settings model.</param>
        /// <param name="repository">Print preview data repository.</param>
        /// <param name="factory">Print preview sub view models factory.</param>
        public AdvancedPageOptionsSettingsViewModel(AdvancedPageOptionsSettings model, IPrintSettingsRepository repository, IPrintPreviewViewModelFactory factory)
            : base(model, repository, factory)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// PCB repository.
        /// </summary>
        public IPCBPrintPreviewRepository Repository => base.Repository as IPCBPrintPreviewRepository;

        /// <summary>
        /// Print keepout objects flag.
        /// </summary>
        public bool PrintKeepoutObjects
        {
            get => Model.PrintKeepoutObjects;
            // Requires the repository to implement IPCBPrintPreviewRepository; otherwise
            // Repository is null and binding its method here fails. Unlike UseNetOverrideColor, no
            // preview-changed notification is sent.
            set => SetAndRun(model => model.PrintKeepoutObjects, value, Repository.SetPrintKeepoutObjects);
        }

        /// <summary>
        /// A single flag has no invalid state, so this block is always valid.
        /// </summary>
        public override bool IsValid => true;
        #endregion
    }
}
