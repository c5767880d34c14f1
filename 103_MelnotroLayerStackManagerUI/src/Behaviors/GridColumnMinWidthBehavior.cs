using System.Windows;
using System.Windows.Controls;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    /// <summary>
    /// This class is responsible for keeping non-starred column width smaller than container grid width.
    /// This class is needed because WPF doesn't limit the width of not-starred columns by default.
    /// </summary>
    public class GridColumnMinWidthBehavior : System.Windows.Interactivity.Behavior<Grid>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.SizeChanged += Grid_SizeChanged;
        }
        protected override void OnDetaching()
        {
            base.OnDetaching();

            if (AssociatedObject != null)
            {
                AssociatedObject.SizeChanged -= Grid_SizeChanged;
            }
        }

        private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetNonStarredColumnMaxWidth();
        }

        /// <summary>
        /// Only handles a two-column grid with one star column and one fixed column; other layouts
        /// are left unchanged.
        /// </summary>
        private void SetNonStarredColumnMaxWidth()
        {
            var cols = AssociatedObject.ColumnDefinitions;
            if (cols.Count == 2)
            {
                if (cols[1].Width.IsStar)
                {
                    // first column non star
                    if (!cols[0].Width.IsStar)
                    {
                        var parent = AssociatedObject.Parent as FrameworkElement;
                        if (parent != null && parent.ActualWidth > cols[1].MinWidth)
                        {
                            // The fixed column may take the parent's width minus the star column's
                            // minimum; with a parent 500 wide and a minimum of 150 it is limited
                            // to 350.
                            double maxWidth = parent.ActualWidth - cols[1].MinWidth;
                            cols[0].MaxWidth = maxWidth;
                        }
                        else
                        {
                            // Without a usable parent the grid's own rendered width is used, and
                            // the result is held at zero when the grid is narrower than
                            // the minimum.
                            double maxWidth = System.Math.Max(0, AssociatedObject.RenderSize.Width - cols[1].MinWidth);
                            cols[0].MaxWidth = maxWidth;
                        }
                    }
                }

                if (cols[0].Width.IsStar)
                {
                    // second column non star
                    if (!cols[1].Width.IsStar)
                    {
                        var parent = AssociatedObject.Parent as FrameworkElement;
                        if (parent != null && parent.ActualWidth > cols[0].MinWidth)
                        {
                            // Same limit the other way round, for a fixed second column after a
                            // star first column.
                            double maxWith = parent.ActualWidth - cols[0].MinWidth;
                            cols[1].MaxWidth = maxWith;
                        }
                        else
                        {
                            double maxWith = System.Math.Max(0, AssociatedObject.RenderSize.Width - cols[0].MinWidth);
                            cols[1].MaxWidth = maxWith;
                        }
                    }
                }
            }
        }
    }
}
