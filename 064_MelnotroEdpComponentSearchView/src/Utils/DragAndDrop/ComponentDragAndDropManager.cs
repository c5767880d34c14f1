/*
 * Watches a control's left-button presses and mouse moves. Once the pointer has moved past the
 * system drag distance over an element bound to a component view model, it starts that component's
 * own drag and drop with the control's window handle. The start point is kept between events and
 * cleared on release or when a drag starts, so one press starts at most one drag. Components that
 * do not allow drag and drop are ignored, and no previews are supplied.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using Melnotro.Edp.ComponentSearch.View.ViewModels;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Dto.Component.Previews;

namespace Melnotro.Edp.ComponentSearch.View.Utils.DragAndDrop
{
    /// <summary>
    /// Starts the host's drag and drop of a component when a row of the panel is dragged with the
    /// left button: the component places itself where it is dropped.
    /// </summary>
    public class ComponentDragAndDropManager
    {
        private Point? dragStart;

        public void Initialize(FrameworkElement control)
        {
            control.PreviewMouseLeftButtonDown += (s, e) => dragStart = e.GetPosition(control);
            control.PreviewMouseLeftButtonUp += (s, e) => dragStart = null;
            control.PreviewMouseMove += async (s, e) =>
            {
                if (dragStart == null || e.LeftButton != MouseButtonState.Pressed
                    || (e.OriginalSource as FrameworkElement)?.DataContext is not ComponentViewModel component)
                {
                    return;
                }

                var moved = e.GetPosition(control) - dragStart.Value;
                // A drag starts when either axis reaches its minimum: a move of 2 pixels across
                // and 5 down, with minimums of 4, starts one, because the vertical move is not
                // below its minimum.
                if (Math.Abs(moved.X) < SystemParameters.MinimumHorizontalDragDistance
                    && Math.Abs(moved.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }

                // The start point is cleared before awaiting, so move events during the drag
                // cannot start a second drag.
                dragStart = null;
                var source = PresentationSource.FromVisual(control) as HwndSource;
                await StartAsync(component, source?.Handle ?? IntPtr.Zero);
            };
        }

        public Task StartAsync(ComponentViewModel component, IntPtr sourceElement)
        {
            if (!component.Component.IsDragDropAvailable)
            {
                return Task.CompletedTask;
            }

            ComponentSearchAnalytics.TrackPlacement(PlacementInvokeMethod.DragDrop);
            var details = new DragAndDropDetails(sourceElement, IntPtr.Zero, Task.FromResult<SchPreview>(null),
                Task.FromResult(0), Task.FromResult<PcbPreview>(null), Task.FromResult<SimPreview>(null));
            return component.Component.DragAndDropAsync(details, DateTime.Now);
        }
    }
}
