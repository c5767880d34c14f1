/*
 * Starts an external drag once the left button moves far enough after a single press.
 * LeftMouseButtonDown arms the manager with a source and the start point. The MouseMove and
 * MouseUp handlers from Initialize disarm it or, once the move passes the system drag threshold,
 * start one drag. The drag runs under the source's busy indicator and is sent by source type to
 * the component placer or the supply-data inserter. Initialize must be called before moves are
 * seen, and sourceElement is handed to every MakeRequest.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.ComponentPlacement;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.PartSearch.Views.Common.Infrastructure;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class DragDropManager
    {
        /// <summary>
        /// These two services are resolved once, when the type is first used, and shared by all
        /// instances. The inserter is fetched fresh for each drag.
        /// </summary>
        private static readonly IComponentPlacer ComponentPlacer = ServiceFactory.Instance.GetComponentPlacer();

        private static readonly IPartSearchComponentService ComponentService =
            ServiceFactory.Instance.GetComponentService();

        private bool isMouseDown;
        private DragDropSourceBase selected;
        private UIElement sourceElement;
        private Point mouseDownPoint;

        private static ISupplyDataInserter GetSupplyDataInserter() => ServiceFactory.Instance.GetSupplyDataInserter();

        public void Initialize(FrameworkElement element)
        {
            sourceElement = element;

            Mouse.AddMouseMoveHandler(element, MouseMove);
            Mouse.AddMouseUpHandler(element, MouseUp);
        }

        public void LeftMouseButtonDown(IDragDropInfo info)
        {
            // A null EventArgs gives null here, which is not 1, so missing args and double clicks
            // leave the previous state unchanged.
            if (info.EventArgs?.ClickCount != 1)
            {
                return;
            }

            selected = info.Source;
            isMouseDown = true;

            mouseDownPoint = info.EventArgs!.GetPosition(null);
        }

        private async void MouseMove(object sender, MouseEventArgs mouseEventArgs)
        {
            // Releasing the button outside this element's MouseUp still disarms on the next move.
            if (isMouseDown && mouseEventArgs.LeftButton != MouseButtonState.Pressed)
            {
                isMouseDown = false;
            }

            if (!isMouseDown)
            {
                return;
            }

            var position = mouseEventArgs.GetPosition(null);

            // A position of exactly (0,0) is skipped without disarming.
            if (position == default)
            {
                return;
            }

            var diff = Point.Subtract(position, mouseDownPoint);

            // The drag starts when either axis moves strictly more than the system minimum. From
            // (10,10), a move to (13,10) has a diff of (3,0).
            if (Math.Abs(diff.X) > SystemParameters.MinimumHorizontalDragDistance ||
                Math.Abs(diff.Y) > SystemParameters.MinimumVerticalDragDistance)
            {
                // Disarming before the await stops moves during the drag from starting a second
                // one.
                isMouseDown = false;

                await StartDragDropAsync().ConfigureAwait(true);
            }
        }

        private void MouseUp(object sender, MouseEventArgs mouseEventArgs)
        {
            isMouseDown = false;
        }

        private async Task StartDragDropAsync()
        {
            try
            {
                if (selected == null)
                {
                    return;
                }

                using (new BusyScope(selected.BusyIndicator))
                {
                    // A source of any other type matches no case and simply finishes the busy
                    // scope.
                    switch (selected)
                    {
                        case ComponentDragDropSource componentSource:
                            await StartComponentDragDropAsync(componentSource).ConfigureAwait(true);

                            break;
                        case ParametersDragDropSource parametersSource:
                            StartParametersDragDrop(parametersSource);

                            break;
                        case SupplierLinksDragDropSource supplierLinkSource:
                            StartSupplierLinkDragDrop(supplierLinkSource);

                            break;
                        case DatasheetsDragDropSource datasheetsDragDropSource:
                            StartDatasheetsDragDrop(datasheetsDragDropSource);

                            break;
                    }
                }

                // Clearing happens only on success. An exception goes to the catch and leaves
                // selected set.
                selected = null;
            }
            catch (Exception e)
            {
                ExceptionHelper.ShowException(e);
            }
        }

        private async Task StartComponentDragDropAsync(ComponentDragDropSource source)
        {
            // The placer must be available and accept the component's vault before a request is
            // built.
            if (!ComponentPlacer.IsServiceAvailable() ||
                !ComponentPlacer.IsPlacementPossible(source.Component.VaultGuid))
            {
                return;
            }

            var request = source.MakeRequest(sourceElement);
            if (request == null)
            {
                return;
            }

            // The placement-info lookup is started here and passed to the placer as a pending
            // task, not awaited first.
            var placementInfoTask = ComponentService.GetPlacementInfoAsync(request.Component);

            await ComponentPlacer.StartDragAndDropAsync(placementInfoTask, request).ConfigureAwait(true);
        }

        /// <summary>
        /// This and the next two methods follow the same sequence: check the inserter, build the
        /// request (which runs the image creator) and start the drag. A null request aborts.
        /// </summary>
        private void StartParametersDragDrop(ParametersDragDropSource source)
        {
            var supplyDataInserter = GetSupplyDataInserter();

            if (!supplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            var request = source.MakeRequest(sourceElement);
            if (request == null)
            {
                return;
            }

            supplyDataInserter.StartDragDrop(request);
        }

        private void StartSupplierLinkDragDrop(SupplierLinksDragDropSource source)
        {
            var supplyDataInserter = GetSupplyDataInserter();
            if (!supplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            var request = source.MakeRequest(sourceElement);
            if (request == null)
            {
                return;
            }

            supplyDataInserter.StartDragDrop(request);
        }

        private void StartDatasheetsDragDrop(DatasheetsDragDropSource source)
        {
            var supplyDataInserter = GetSupplyDataInserter();
            if (!supplyDataInserter.IsServiceAvailable())
            {
                return;
            }

            var request = source.MakeRequest(sourceElement);
            if (request == null)
            {
                return;
            }

            supplyDataInserter.StartDragDrop(request);
        }
    }
}
