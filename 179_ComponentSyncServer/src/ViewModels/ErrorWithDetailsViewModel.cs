/*
 * Backs an error display with a brief message and a detailed text the user can show or hide.
 * Assigning ErrorInfo runs a callback through SetAndRun that refreshes HasError and HasDetails,
 * collapses the details and re-checks whether the toggle command may run.
 */
using Melnotro.Controls.Wpf;
using System;

namespace ComponentSync.Server.ViewModels
{
    public class ErrorWithDetailsViewModel : NotifyPropertyChangedBase
    {
        public ErrorWithDetailsViewModel()
        {
            // The toggle can run only while HasDetails is true, and that check is re-raised from
            // the ErrorInfo setter.
            SwitchDetailsVisibilityCommand = new SimpleCommand(
                () => IsDetailsVisible = !IsDetailsVisible,
                () => HasDetails);
        }

        private ErrorInfo errorInfo;
        public ErrorInfo ErrorInfo
        {
            get { return errorInfo; }
            set
            {
                SetAndRun(ref errorInfo, value, () =>
                {
                    RaisePropertyChanged(nameof(this.HasError));
                    RaisePropertyChanged(nameof(this.HasDetails));
                    // Each newly assigned error starts with its details collapsed, even if the
                    // previous one was expanded.
                    IsDetailsVisible = false;
                    this.SwitchDetailsVisibilityCommand.RaiseCanExecuteChanged();
                }, nameof(ErrorInfo));
            }
        }

        public bool HasError => this.ErrorInfo != null;

        /// <summary>
        /// Detail text that is only whitespace counts as none, which leaves the toggle disabled.
        /// </summary>
        public bool HasDetails => !String.IsNullOrWhiteSpace(this.ErrorInfo?.DetailedErrorText);
        

        private bool isDetailsVisible;
        public bool IsDetailsVisible
        {
            get { return isDetailsVisible; }
            set { Set(ref isDetailsVisible, value, nameof(IsDetailsVisible)); }
        }

        public SimpleCommand SwitchDetailsVisibilityCommand { get; }
    }

    public class ErrorInfo
    {
        public ErrorInfo(string briefError, string detailedError)
        {
            // Null texts become empty strings.
            BriefErrorText = briefError ?? String.Empty;
            DetailedErrorText = detailedError ?? String.Empty;
        }

        public string BriefErrorText { get; }

        public string DetailedErrorText { get; }
    }
}
