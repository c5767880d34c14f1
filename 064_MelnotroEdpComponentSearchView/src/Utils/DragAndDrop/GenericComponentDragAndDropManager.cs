/*
 * Turns a left-button press followed by enough mouse movement over a control into the start of a
 * generic template's drag. The press records where it began and the release forgets it. Each move
 * measures the distance from that point against the system drag thresholds, then runs the
 * BeginDragDropCommand of the template under the pointer.
 */
using System.Windows;
using System.Windows.Input;
using Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;

namespace Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop
{
    /// <summary>
    /// Starts the drag and drop of a generic component's tile dragged with the left button.
    /// </summary>
    public class GenericComponentDragAndDropManager
    {
        /// <summary>
        /// Press position in the control's coordinates, or null when no drag can start, so one
        /// press starts at most one drag.
        /// </summary>
        private Point? dragStart;

        public void Initialize(FrameworkElement control)
        {
            control.PreviewMouseLeftButtonDown += (s, e) => dragStart = e.GetPosition(control);
            control.PreviewMouseLeftButtonUp += (s, e) => dragStart = null;
            control.PreviewMouseMove += (s, e) =>
            {
                if (dragStart == null || e.LeftButton != MouseButtonState.Pressed
                    || (e.OriginalSource as FrameworkElement)?.DataContext is not GenericComponentTemplateViewModel template)
                {
                    return;
                }

                var moved = e.GetPosition(control) - dragStart.Value;
                // A drag starts once either axis reaches its threshold: if both thresholds were 4,
                // a move of (5, 0) would start one and (3, 3) would not.
                if (System.Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                    && System.Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }

                // Cleared before the command runs, so later moves during the same press start no
                // second drag.
                dragStart = null;
                if (template.BeginDragDropCommand.CanExecute(null))
                {
                    template.BeginDragDropCommand.Execute(null);
                }
            };
        }
    }
}
