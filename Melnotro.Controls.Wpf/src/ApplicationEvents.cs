using System.Windows.Threading;

namespace Melnotro.Controls.Wpf
{
    /// <summary>Lets the UI catch up during a long run on the UI thread.</summary>
    public static class ApplicationEvents
    {
        /// <summary>Runs every queued dispatcher operation of this thread down to background priority, then returns.</summary>
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
