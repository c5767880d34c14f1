using System.Windows;
using System.Windows.Input;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views;

/// <summary>
///     Interaction logic for SystemColorsView.xaml
/// </summary>
public partial class SystemColorsView
{
    public SystemColorsView()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Re-raises the wheel event on the list's visual parent so the enclosing scroll host scrolls
    /// instead of the list swallowing the wheel. Only a fresh MouseWheelEvent is raised; the
    /// original event is marked handled.
    /// </summary>
    private void OnLayersPreviewMouseWheel(object sender, MouseWheelEventArgs e)
    {
        if (sender is System.Windows.Controls.ListView listView
            && System.Windows.Media.VisualTreeHelper.GetParent(listView) is UIElement parent)
        {
            var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = MouseWheelEvent
            };

            e.Handled = true;
            parent.RaiseEvent(eventArg);
        }
    }
}
