using System;

namespace Melnotro.VariantManager.Contracts.ViewModels
{
    /// <summary>
    /// Lets a dialog tell its owner that changes were applied, so the owner can react without
    /// polling the dialog.
    /// </summary>
    public interface IDialogViewModel
    {
        /// <summary>
        /// Represents an event that is triggered when changes have been applied as a result of some action.
        /// </summary>
        event EventHandler? ChangesApplied;
    }
}
