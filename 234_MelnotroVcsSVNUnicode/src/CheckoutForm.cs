/*
 * Runs an SVN checkout on a worker thread behind a small modal window. CheckOut hooks the client's
 * Notify and Cancel events, starts the thread once the form is shown, and the thread closes the
 * form through BeginInvoke when the checkout ends or fails. After ShowDialog returns, it waits for
 * the thread and unhooks both handlers. A failure is logged, its message comes back in reply, and
 * the result stays false.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RT_LoggerInterfaces;
using SharpSvn;

namespace Melnotro.Vcs.SVN.Unicode
{
    /// <summary>
    /// The checkout with a window: the client's notifications (each path it brings) show while the
    /// checkout runs on its own thread; Cancel stops the client at its next step.
    /// </summary>
    internal class CheckoutForm : Form
    {
        private readonly Label progressLabel = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };
        private readonly Button cancelButton = new Button { Text = "Cancel", Dock = DockStyle.Bottom };
        /// <summary>
        /// Written by the button on the UI thread and read by the Cancel handler on the checkout
        /// thread, hence volatile.
        /// </summary>
        private volatile bool cancelled;

        private CheckoutForm(string svnPath)
        {
            Text = "Checkout " + svnPath;
            Width = 480;
            Height = 140;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(progressLabel);
            Controls.Add(cancelButton);
            cancelButton.Click += (s, e) => cancelled = true;
        }

        public static bool CheckOut(SvnClient svnClient, string svnPath, string checkoutTo, ILogger logger, out string reply)
        {
            bool result = false;
            string error = string.Empty;
            using (var form = new CheckoutForm(svnPath))
            {
                // Notifications come on the checkout thread, so the label is updated on the form's
                // thread through BeginInvoke.
                EventHandler<SvnNotifyEventArgs> notify = (s, e) => form.BeginInvoke((Action)(() => form.progressLabel.Text = e.Action + " " + e.Path));
                // The client asks this handler during the checkout; once Cancel was clicked, it is
                // told to stop.
                EventHandler<SvnCancelEventArgs> cancel = (s, e) => e.Cancel = form.cancelled;
                svnClient.Notify += notify;
                svnClient.Cancel += cancel;
                var worker = new Thread(() =>
                {
                    try
                    {
                        // Checks out the whole depth without externals. An invalid URI throws here
                        // and is caught below.
                        result = svnClient.CheckOut(SvnUriTarget.FromUri(new Uri(svnPath)), checkoutTo, new SvnCheckOutArgs { Depth = SvnDepth.Infinity, IgnoreExternals = true });
                    }
                    catch (Exception exception)
                    {
                        logger?.Error(exception.ToString());
                        error = exception.Message;
                    }
                    // The form is closed after both success and failure, so ShowDialog always
                    // returns.
                    form.BeginInvoke((Action)form.Close);
                });
                // Starting on Shown means the form has a handle before the thread can call
                // BeginInvoke on it.
                form.Shown += (s, e) => worker.Start();
                form.ShowDialog();
                // Waiting for the thread makes result and error final before they are read.
                worker.Join();
                svnClient.Notify -= notify;
                svnClient.Cancel -= cancel;
            }

            reply = error;
            return result;
        }
    }
}
