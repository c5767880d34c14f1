/*
 * Code-behind for the compare view that keeps inner controls from using mouse-wheel input and
 * forwards it to the root scroll viewer.
 */
namespace Melnotro.ConstraintsManager.UI.Views.Constraints
{
    using System.Windows.Input;

    using Melnotro.Controls.Wpf;

    /// <summary>
    /// Interaction logic for ConstraintsCompareView.xaml.
    /// </summary>
    public partial class ConstraintsCompareView
    {
        public ConstraintsCompareView()
        { 
            InitializeComponent();
        }

        private void OnPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Handled)
            {
                return;
            }

            // The original is marked handled and a copy with the same delta is raised on
            // RootScrollViewer; already handled events are skipped.
            e.Handled = true;
            MouseWheelEventArgs eventInstance = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
                {
                    RoutedEvent = MouseWheelEvent,
                    Source = sender,
                };
            this.RootScrollViewer.RaiseEvent(eventInstance);
        }
    }
}
