/*
 * Modal progress window that runs its view model's operation once, on first activation, under a
 * wait cursor, then closes itself.
 */
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Designer.Mechatronic.Contracts.UI;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews
{
    /// <summary>
    /// Interaction logic for Progress.xaml
    /// </summary>
    public partial class Progress : Melnotro.Controls.Wpf.Window
    {
        private int started;

        public Progress()
        {
            InitializeComponent();
        }

        private ProgressVM ViewModel => DataContext as ProgressVM;

        protected override void OnActivated(System.EventArgs e)
        {
            base.OnActivated(e);

            // Interlocked.Increment returns 1 only for the first activation, and the counter is
            // never reset, so activating the window again later does not rerun the operation.
            if (1 != Interlocked.Increment(ref started))
            {
                return;
            }

            // BeginInvoke only queues the work, so OnActivated returns before the operation
            // starts.
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Action(UpdateProgress));
        }

        private void UpdateProgress()
        {
            // Model change is long synchronous operation
            var original = Cursor;
            Cursor = Cursors.Wait;
            try
            {
                if (ViewModel != null)
                {
                    ViewModel.OperationAction?.Invoke();
                    ViewModel.ProgressData?.FinishProgress();
                }
            }
            finally
            {
                // Closing in finally ends the window even if the operation throws.
                Close();
                Cursor = original;
            }
        }
    }
}
