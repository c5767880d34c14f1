using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Melnotro.Infrastructure.Wpf.Extensions;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    /// <summary>
    /// Mouse wheel over the tables and graphics of a view: the wheel scrolls the scroll viewer of
    /// the element it is over (whose <see cref="SynchronizeOffsetBehavior"/> moves the others).
    /// </summary>
    public static class GridScrollBehavior
    {
        /// <summary>One wheel notch (120) scrolls three lines.</summary>
        public static void GridMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var element = sender as DependencyObject;
            var scrollViewer = element as ScrollViewer ?? element?.FindVisualChildren<ScrollViewer>().FirstOrDefault();
            if (scrollViewer == null)
                return;
            Scroll(scrollViewer, e);
        }

        public static void DxArrangerMouseWheel(ScrollViewer scrollViewer, MouseWheelEventArgs e)
        {
            if (scrollViewer == null)
                return;
            Scroll(scrollViewer, e);
        }

        private static void Scroll(ScrollViewer scrollViewer, MouseWheelEventArgs e)
        {
            var lines = e.Delta / Mouse.MouseWheelDeltaForOneLine * 3;
            for (int i = 0; i < System.Math.Abs(lines); i++)
            {
                if (lines > 0)
                    scrollViewer.LineUp();
                else
                    scrollViewer.LineDown();
            }
            e.Handled = true;
        }
    }
}
