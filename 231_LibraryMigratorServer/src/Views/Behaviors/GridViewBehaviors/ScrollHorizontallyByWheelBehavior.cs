using DevExpress.Mvvm.UI.Interactivity;
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace LibraryMigrator.Server.Views.Behaviors.GridViewBehaviors
{
    /// <summary>
    /// <see cref="Behavior{T}"/> for Shift + MouseWheel events handling.
    /// </summary>
    public class ScrollHorizontallyByWheelBehavior : Behavior<DataViewBase>
    {
        #region Properties

        /// <summary>
        /// <see cref="DataControlBase"/> instance associated with this behaviour.
        /// </summary>
        private DataControlBase Grid => AssociatedObject.DataControl;

        /// <summary>
        /// <see cref="DataViewBase"/> instance associated with this behaviour.
        /// </summary>
        private DataViewBase View => AssociatedObject;

        #endregion Properties

        #region Overrides

        /// <inheritdoc/>
        protected override void OnAttached()
        {
            base.OnAttached();

            // Subscribing on the grid control rather than the view lets the handler see wheel
            // events from anywhere in the grid, and the preview (tunnelling) event runs before the
            // grid's own vertical scrolling.
            Grid.PreviewMouseWheel += Grid_PreviewMouseWheel;
        }

        /// <inheritdoc/>
        protected override void OnDetaching()
        {
            // Unsubscribe before the base call, while the associated object and its grid are still
            // reachable.
            Grid.PreviewMouseWheel -= Grid_PreviewMouseWheel;

            base.OnDetaching();
        }

        #endregion Overrides

        #region Event Handlers

        /// <summary>
        /// Handle Shift + MouseWheel events. Change horizontal offset of the <see cref="View"/> in this case.
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e"><see cref="MouseWheelEventArgs"/></param>
        private void Grid_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Shift must be held; other modifiers alongside it do not block horizontal scrolling.
            // Without Shift the event is left for normal vertical scrolling.
            if ((Keyboard.Modifiers & ModifierKeys.Shift) != ModifierKeys.Shift)
                return;

            ScrollHorizontallyBy(e.Delta);

            // Marking the event handled stops the grid from also scrolling vertically for the same
            // wheel step.
            e.Handled = true;
        }

        #endregion Event Handlers

        #region Helpers

        /// <summary>
        /// Scroll view horizontal offset.
        /// </summary>
        /// <param name="delta">Scroll delta in pixels</param>
        private void ScrollHorizontallyBy(int delta)
        {
            var scrollViewer = (ScrollViewer)View.ScrollContentPresenter.TemplatedParent;
            // Wheel delta is positive when rolling away from the user, so subtracting it moves the
            // view left; one notch of 120 shifts the offset by 120 pixels.
            scrollViewer.ScrollToHorizontalOffset(scrollViewer.HorizontalOffset - delta);
        }

        #endregion Helpers
    }
}
