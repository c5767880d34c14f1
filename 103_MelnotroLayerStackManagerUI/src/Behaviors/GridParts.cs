/*
 * Finds parts of a grid's visual tree once the associated element has loaded and exposes them as
 * read-only dependency properties that XAML can bind to. These are the first ColumnHeaderPanel,
 * the first horizontal ScrollBar and the first vertical ScrollBar among the element's visual
 * descendants. The values stay null until Loaded, and stay null whenever no matching element is
 * found.
 */
using Melnotro.Infrastructure.Wpf.Extensions;
using DevExpress.Xpf.Grid;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melnotro.LayerStackManager.UI.Behaviors
{
    public class GridParts : System.Windows.Interactivity.Behavior<FrameworkElement>
    {
        #region HeaderPanel attached dependency property
        /// <summary>
        /// The setter goes through this private key, so only the behavior can write the value while
        /// bindings read HeaderPanelProperty.
        /// </summary>
        private static readonly DependencyPropertyKey headerPanelPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(HeaderPanel), typeof(ColumnHeaderPanel),
            typeof(GridParts), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HeaderPanelProperty = headerPanelPropertyKey.DependencyProperty;

        public ColumnHeaderPanel HeaderPanel
        {
            get { return (ColumnHeaderPanel)GetValue(HeaderPanelProperty); }
            private set { SetValue(headerPanelPropertyKey, value); }
        }
        #endregion

        #region HorizontalScrollBar attached dependency property
        private static readonly DependencyPropertyKey horizontalScrollBarPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(HorizontalScrollBar), typeof(ScrollBar),
            typeof(GridParts), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty HorizontalScrollBarProperty = horizontalScrollBarPropertyKey.DependencyProperty;

        public ScrollBar HorizontalScrollBar
        {
            get { return (ScrollBar)GetValue(HorizontalScrollBarProperty); }
            private set { SetValue(horizontalScrollBarPropertyKey, value); }
        }
        #endregion

        #region VerticalScrollBar attached dependency property
        private static readonly DependencyPropertyKey verticalScrollBarPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(VerticalScrollBar), typeof(ScrollBar),
            typeof(GridParts), new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty VerticalScrollBarProperty = verticalScrollBarPropertyKey.DependencyProperty;

        public ScrollBar VerticalScrollBar
        {
            get { return (ScrollBar)GetValue(VerticalScrollBarProperty); }
            private set { SetValue(verticalScrollBarPropertyKey, value); }
        }
        #endregion

        protected override void OnAttached()
        {
            base.OnAttached();

            // Looking the parts up on Loaded lets the element build its visual tree first. A
            // search at attach time could find nothing.
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching()
        {
            base.OnDetaching();

            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // The lookup runs on every Loaded event, so an element that is unloaded and loaded
            // again gets its parts found afresh.
            HeaderPanel = AssociatedObject.FindVisualChildren<ColumnHeaderPanel>().FirstOrDefault();

            var scrollBars = AssociatedObject.FindVisualChildren<ScrollBar>();

            // Scroll bars are told apart only by Orientation, and FirstOrDefault takes the first
            // match in the order FindVisualChildren returns them.
            HorizontalScrollBar = scrollBars.Where(x => x.Orientation == System.Windows.Controls.Orientation.Horizontal).FirstOrDefault();
            VerticalScrollBar = scrollBars.Where(x => x.Orientation == System.Windows.Controls.Orientation.Vertical).FirstOrDefault();
        }
    }
}
