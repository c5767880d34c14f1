using System;
using System.Windows.Input;
using Melnotro.Controls.Wpf;

namespace Melnotro.BOM.Common.UI.Dialogs.Core
{
    /// <summary>
    /// The view model of a BOM OK / Cancel dialog: its title, and OK accepted only when Validate
    /// passes (else the reason is kept for the dialog to show). Setting the result asks the dialog
    /// to close.
    /// </summary>
    public abstract class DialogViewModelBase : NotifyPropertyChangedBase
    {
        private bool? dialogResult;
        private string failReason;

        protected DialogViewModelBase()
        {
            OkCommand = new SimpleCommand(Accept);
            CancelCommand = new SimpleCommand(() => DialogResult = false);
        }

        public abstract string Title { get; }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        /// <summary>
        /// Why the last OK was refused; null after an accepted one.
        /// </summary>
        public string FailReason
        {
            get => failReason;
            private set => Set(ref failReason, value);
        }

        public bool? DialogResult
        {
            get => dialogResult;
            set
            {
                if (Set(ref dialogResult, value))
                    CloseRequested?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CloseRequested;

        /// <summary>
        /// Accepts the dialog when its entries are valid.
        /// </summary>
        public void Accept()
        {
            if (!Validate(out var reason))
            {
                FailReason = reason;
                return;
            }
            FailReason = null;
            DialogResult = true;
        }

        protected virtual bool Validate(out string failReason)
        {
            failReason = null;
            return true;
        }
    }
}
