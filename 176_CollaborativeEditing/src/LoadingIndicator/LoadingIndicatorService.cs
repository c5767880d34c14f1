using CollaborativeEditing.ViewModels.Processing;
using System;
using System.Threading;
using System.Windows.Threading;
using WinApi = PopupNotifications.WinApi;

namespace CollaborativeEditing.LoadingIndicator
{
    /// <summary>
    /// Shows a spinner overlay on its own STA thread, so it keeps animating while the main thread
    /// is busy. Show and hide calls are counted, and only the last hide closes it.
    /// </summary>
    public static class LoadingIndicatorService
    {
        //This object is used in the code to separate lines of code. This is for avoid multithreading calls
        private static readonly object syncObject = new object();

        //variable that is used for check if we are running number of showDialog methods. in such case we need close progressWindow.
        private static int showDialogCounter = 0;

        //increases on every show and never goes back, so a pending thread can tell that it is stale.
        private static int runNumber = 0;

        private static WrapperWindow progressWindow;

        private static CancellationTokenSource? cancellationTokenSource;

        /// <summary>
        /// Callers must hold syncObject. Cancelling the token stops a UI thread that has not yet
        /// created its window from showing it.
        /// </summary>
        private static void CloseProgressDialogIfOpen()
        {
            cancellationTokenSource?.Cancel();

            if (progressWindow is null)
            {
                return;
            }

            // The window belongs to its own UI thread, so it has to be closed through that
            // thread's dispatcher.
            progressWindow.Dispatcher.Invoke(new System.Windows.Forms.MethodInvoker(() =>
            {
                progressWindow?.Close();
            }));

            progressWindow = null;
        }

        /// <summary>
        /// Create background progress dialog
        /// </summary>
        /// <param name="viewModel"></param>
        public static void ShowLoadingProgressDialog(ProcessViewModel viewModel)
        {
            try
            {
                lock (syncObject)
                {
                    // Counts nested shows; only the hide that brings it back to zero closes the
                    // window.
                    showDialogCounter = showDialogCounter + 1;
             
                    // Only one overlay exists at a time, so a nested show replaces the current
                    // window instead of stacking a second one.
                    CloseProgressDialogIfOpen();

                    IntPtr mainWindowHandle = DXP.GlobalVars.Client.GetRealMainWindowHandle();

                    //save threads for canceling
                    cancellationTokenSource = new CancellationTokenSource();

                    var currentRun = ++runNumber;
                    // The handle is read here on the caller's thread and handed to the new thread
                    // for parenting and positioning.
                    var uiThread = new Thread(() => LoadingProgressStartingPoint(viewModel, currentRun, mainWindowHandle));
                    // WPF windows need an STA thread; as a background thread it does not keep the
                    // process alive at exit.
                    uiThread.SetApartmentState(ApartmentState.STA);
                    uiThread.IsBackground = true;
                    uiThread.Start();
                }
            }
            catch
            { }
        }

        private static void LoadingProgressStartingPoint(ProcessViewModel viewModel, int currentRun, IntPtr mainWindowHandle)
        {
            lock (syncObject)
            {
                //if we showed dialog and didn't close it, then set the loading for the second time and close the first thread with windows
                if (cancellationTokenSource != null && cancellationTokenSource.IsCancellationRequested || runNumber != currentRun)
                {
                    return;
                }


                // Cleared so a later close does not cancel a run that already has its window.
                cancellationTokenSource = null;

                // Lets async code and awaits on this thread post back to its own dispatcher.
                SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));

                progressWindow = new WrapperWindow(viewModel, new LoadingIndicatorView(), mainWindowHandle);
                progressWindow.Closed += (s, e) => {
                    // Closing the window ends Dispatcher.Run below, letting the thread finish.
                    Dispatcher.CurrentDispatcher.BeginInvokeShutdown(DispatcherPriority.Background);
                };

                var screenScaleFactor = GetScreenScaleFactor();
                // Example: a 300-pixel width at a 0.8 factor becomes 375 device-independent units.
                progressWindow.Width = (int)(viewModel.Width / screenScaleFactor);
                progressWindow.Height = (int)(viewModel.Height / screenScaleFactor);

                progressWindow.ShowModeless();
            }

            // Runs outside the lock so the message loop does not block other show or hide calls.
            Dispatcher.Run();
        }

        public static void HideLoadingProgressDialog()
        {
            try
            {
                lock (syncObject)
                {
                    // Clamped at zero, so extra hides cannot cause a later show to be ignored.
                    showDialogCounter = showDialogCounter - 1;

                    if (showDialogCounter < 0)
                    {
                        showDialogCounter = 0;
                    }

                    if (showDialogCounter == 0)
                    {
                        CloseProgressDialogIfOpen();
                    }
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Device-independent width divided by physical pixels of the primary screen, e.g. 1536 /
        /// 1920 = 0.8 at 125% scaling.
        /// </summary>
        private static double GetScreenScaleFactor()
        {
            var screenPhysicalWidth = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            var screenScaledWidth = System.Windows.SystemParameters.FullPrimaryScreenWidth;

            return screenScaledWidth / screenPhysicalWidth;
        }
    }
}
