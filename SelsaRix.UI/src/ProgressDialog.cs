using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SelsaRix.UI
{
    /// <summary>
    /// The progress window of a long SelsaRix job: a caption, a progress bar and, when asked, a
    /// Cancel button. The job runs on BackgroundWorker; ReportProgress(value, caption) moves the bar
    /// and changes the caption on the dialog's thread. Cancel raises Canceled and asks the worker to
    /// stop; the caller closes the dialog when the worker completes.
    /// </summary>
    public class ProgressDialog : Form
    {
        private readonly Label captionLabel;
        private readonly ProgressBar progressBar;
        private readonly Button cancelButton;

        public event EventHandler Canceled;

        public BackgroundWorker BackgroundWorker { get; }

        public ProgressDialog()
        {
            Text = "[SelsaRix]";
            Icon = Properties.Resources.selsaRix;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ControlBox = false;
            ClientSize = new Size(380, 110);

            captionLabel = new Label { Location = new Point(12, 12), Size = new Size(356, 20), AutoEllipsis = true };
            progressBar = new ProgressBar { Location = new Point(12, 38), Size = new Size(356, 20), Minimum = 0, Maximum = 100 };
            cancelButton = new Button { Text = "Cancel", Location = new Point(293, 72), Size = new Size(75, 25), Visible = false };
            cancelButton.Click += (s, e) => Cancel();
            Controls.Add(captionLabel);
            Controls.Add(progressBar);
            Controls.Add(cancelButton);
            CancelButton = cancelButton;

            BackgroundWorker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            BackgroundWorker.ProgressChanged += (s, e) =>
            {
                SetCurrentProgressValue(e.ProgressPercentage);
                if (e.UserState is string caption)
                {
                    SetCaptionText(caption);
                }
            };
        }

        /// <summary>
        /// The value at which the bar is full.
        /// </summary>
        public void SetMaxProgressQuantity(int maximum)
        {
            OnDialogThread(() => progressBar.Maximum = Math.Max(maximum, progressBar.Minimum));
        }

        public void SetCaptionText(string text)
        {
            OnDialogThread(() => captionLabel.Text = text);
        }

        /// <summary>
        /// A value outside the bar's range is clamped to it.
        /// </summary>
        public void SetCurrentProgressValue(int value)
        {
            OnDialogThread(() => progressBar.Value = Math.Min(Math.Max(value, progressBar.Minimum), progressBar.Maximum));
        }

        public void ShowCancelButton()
        {
            OnDialogThread(() => cancelButton.Visible = true);
        }

        private void Cancel()
        {
            cancelButton.Enabled = false;
            if (BackgroundWorker.IsBusy)
            {
                BackgroundWorker.CancelAsync();
            }
            Canceled?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Runs a change of the controls on the thread that created the dialog; the jobs report
        /// from worker threads.
        /// </summary>
        private void OnDialogThread(Action change)
        {
            if (IsHandleCreated && InvokeRequired)
            {
                BeginInvoke(change);
            }
            else
            {
                change();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BackgroundWorker.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
