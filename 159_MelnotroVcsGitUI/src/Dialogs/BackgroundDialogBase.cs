/*
 * Runs a progress dialog on its own STA thread while the calling thread keeps working. Show starts
 * that thread at most once; the thread creates its dispatcher, signals through a shared event,
 * builds the window from the factory, binds the progress view model and blocks in ShowDialog.
 * Close waits for that signal, sets IsCanceled on the dialog thread and forgets the thread so a
 * later Show can start again.
 */
using System;
using System.Threading;
using System.Windows.Threading;
using Melnotro.Vcs.Git.Contracts.Interfaces.ViewModels;
using Melnotro.Vcs.Git.Contracts.Interfaces.Views;

namespace Melnotro.Vcs.Git.UI.Dialogs
{
    /// <summary>
    /// Base class for dialogs that contains operation that can't be interrupted by user. User can only cancel it.
    /// </summary>
    public abstract class BackgroundDialogBase
    {
        private Func<IWindow> viewFactory;
        private IProgressMonitorViewModel viewModel;
        private Thread dialogThread;
        /// <summary>
        /// Set on the dialog thread once its dispatcher exists; Close waits on it.
        /// </summary>
        private ManualResetEventSlim dialogDispatcherReady;

        public BackgroundDialogBase(Func<IWindow> viewFactory, IProgressMonitorViewModel viewModel)
        {
            this.viewFactory = viewFactory;
            this.viewModel = viewModel;
        }

        public void Show()
        {
            if (this.dialogThread != null)
            {
                return;
            }

            ManualResetEventSlim dispatcherReady = new ManualResetEventSlim(false);
            this.dialogDispatcherReady = dispatcherReady;
            this.dialogThread = new Thread(() =>
            {
                Dispatcher threadDispatcher = Dispatcher.CurrentDispatcher;
                dispatcherReady.Set();
                IWindow window = this.viewFactory();
                window.DataContext = this.viewModel;
                window.ShowDialog();
            });
            // WPF windows need a single-threaded apartment, and a foreground thread keeps the
            // process alive while the dialog is open.
            this.dialogThread.SetApartmentState(ApartmentState.STA);
            this.dialogThread.IsBackground = false;
            this.dialogThread.Start();
        }

        public void Close()
        {
            if (this.dialogThread != null)
            {
                if (!this.viewModel.IsCanceled)
                {
                    // Dispatcher.FromThread returns null until the thread has touched
                    // Dispatcher.CurrentDispatcher, so this wait keeps Invoke from running against
                    // a null dispatcher.
                    this.dialogDispatcherReady.Wait();
                    Dispatcher.FromThread(this.dialogThread).Invoke(() =>
                    {
                        this.viewModel.IsCanceled = true;
                    });
                }

                this.dialogThread = null;
            }
        }
    }
}
