/*
 * Lets the user edit a placed harness connector by dragging the handle that was hit: a corner, an
 * edge midpoint, a primary connection position, or the whole connector. EditObjectPropertyAsync
 * hit-tests the clicked location and routes the edit to one private method per handle. Each corner
 * and edge method computes the connector's bounding rectangle and moves the physical cursor onto
 * that handle. It then builds the matching command from ProcessFactory, runs it through
 * RunInteractiveProcessAsync and returns the bool result. Hits this class does not handle go to
 * the base editor, and size and location edits override base methods.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using rt_basic;
using Rt_Schematic;
using RT_SchInteractive;
using SCHInterfaces;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorHarnessConnector : EditorRectangularEntrycontainer
    {
        /// <summary>
        /// Computes the bounding rectangle from the connector's location and size, passing a
        /// default object set by ref. It then puts the physical cursor on the top-right corner, so
        /// the drag starts from the handle itself and not from wherever the user clicked.
        /// </summary>
        private async Task<bool> EditTopRightCornerAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            aView.SetState_PhysicalCursorXY(boundingRectangle.Right, boundingRectangle.Top);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorTopRightCornerCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        /// <summary>
        /// Same steps as the top-right edit, except that the cursor starts at the left and top
        /// edges of the bounding rectangle.
        /// </summary>
        private async Task<bool> EditTopLeftCornerAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            aView.SetState_PhysicalCursorXY(boundingRectangle.Left, boundingRectangle.Top);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorTopLeftCornerCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditTopAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            // The cursor starts at the middle of the top edge; for Left 100 and Right 300 that is
            // x = 200 on the Top line.
            aView.SetState_PhysicalCursorXY((boundingRectangle.Left + boundingRectangle.Right) / 2, boundingRectangle.Top);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorTopCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        /// <summary>
        /// The cursor starts at the right and bottom edges of the rectangle before the bottom-right
        /// corner command runs.
        /// </summary>
        private async Task<bool> EditBottomRightCornerAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            aView.SetState_PhysicalCursorXY(boundingRectangle.Right, boundingRectangle.Bottom);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorBottomRightCornerCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        /// <summary>
        /// The cursor starts at the left and bottom edges of the rectangle before the bottom-left
        /// corner command runs.
        /// </summary>
        private async Task<bool> EditBottomLeftCornerAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            aView.SetState_PhysicalCursorXY(boundingRectangle.Left, boundingRectangle.Bottom);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorBottomLeftCornerCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditBottomAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            // The cursor starts at the midpoint of the bottom edge, computed the same way as in
            // EditTopAsync.
            aView.SetState_PhysicalCursorXY((boundingRectangle.Left + boundingRectangle.Right) / 2, boundingRectangle.Bottom);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorBottomCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditLeftAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            // The cursor starts at the midpoint of the left edge; for Top 500 and Bottom 100 it
            // sits at y = 300.
            aView.SetState_PhysicalCursorXY(boundingRectangle.Left, (boundingRectangle.Top + boundingRectangle.Bottom) / 2);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorLeftCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditRightAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            var objectSet = default(TObjectSet);
            var boundingRectangle = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.eHarnesconnector_Location_Size, aHarnessConnector, ref objectSet).Calculate();
            // The cursor starts at the midpoint of the right edge, found the same way as in
            // EditLeftAsync.
            aView.SetState_PhysicalCursorXY(boundingRectangle.Right, (boundingRectangle.Top + boundingRectangle.Bottom) / 2);

            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorRightCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        /// <summary>
        /// Unlike the edge and corner edits, the four primary connection position edits compute no
        /// bounding rectangle and leave the cursor where it is before running their command.
        /// </summary>
        private async Task<bool> EditPrimaryConnectionPositionLeftAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorPrimaryLeftCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditPrimaryConnectionPositionRightAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorPrimaryRightCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditPrimaryConnectionPositionTopAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorPrimaryTopCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        private async Task<bool> EditPrimaryConnectionPositionBottomAsync(ISchHarnessConnector aHarnessConnector, ISCH_GraphicalViewInterface aView)
        {
            ICmd interactiveCommand = ProcessFactory.GetPGEditHarnessConnectorPrimaryBottomCmd(aView, aHarnessConnector);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        /// <summary>
        /// Invalidates the connector's drawn area before the size command runs. The container is
        /// then cast to IGraphicalObject for the command factory, and that cast throws if the
        /// container does not implement the interface.
        /// </summary>
        protected override async Task<bool> EditSizeAsync(IRectangularGroup aEntryContainer, ISCH_GraphicalViewInterface aView)
        {
            aEntryContainer.GraphicallyInvalidate();

            ICmd interactiveCommand = ProcessFactory.GetProcessGraphicallyEditHarnessConnectorSizeCmd(aView, (IGraphicalObject)aEntryContainer);
            return await RunInteractiveProcessAsync(interactiveCommand, aView, true);
        }

        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject aObject, ISCH_GraphicalViewInterface aView, TLocation aLocation)
        {
            // Returns false without any edit when the object is not a harness connector.
            var harnessConnector = aObject as ISchHarnessConnector;
            if (harnessConnector == null)
            {
                return false;
            }

            // The hit test at the clicked location decides which handle is edited; each case
            // awaits its edit and returns that edit's result.
            var hitTestResult = aView.GetState_HitTestResult(harnessConnector, aLocation.X, aLocation.Y);
            switch (hitTestResult)
            {
                case THitTestResult.eHit_TopLeftCorner:
                    return await EditTopLeftCornerAsync(harnessConnector, aView);
                case THitTestResult.eHit_TopRightCorner:
                    return await EditTopRightCornerAsync(harnessConnector, aView);
                case THitTestResult.eHit_Top:
                    return await EditTopAsync(harnessConnector, aView);
                case THitTestResult.eHit_BottomLeftCorner:
                    return await EditBottomLeftCornerAsync(harnessConnector, aView);
                case THitTestResult.eHit_BottomRightCorner:
                    return await EditBottomRightCornerAsync(harnessConnector, aView);
                case THitTestResult.eHit_Bottom:
                    return await EditBottomAsync(harnessConnector, aView);
                case THitTestResult.eHit_Left:
                    return await EditLeftAsync(harnessConnector, aView);
                case THitTestResult.eHit_Right:
                    return await EditRightAsync(harnessConnector, aView);
                case THitTestResult.eHit_PrimaryConectionPositionLeft:
                    return await EditPrimaryConnectionPositionLeftAsync(harnessConnector, aView);
                case THitTestResult.eHit_PrimaryConectionPositionRight:
                    return await EditPrimaryConnectionPositionRightAsync(harnessConnector, aView);
                case THitTestResult.eHit_PrimaryConectionPositionTop:
                    return await EditPrimaryConnectionPositionTopAsync(harnessConnector, aView);
                case THitTestResult.eHit_PrimaryConectionPositionBottom:
                    return await EditPrimaryConnectionPositionBottomAsync(harnessConnector, aView);
                default:
                    // Any other hit result is passed to the base editor with the original object
                    // and location.
                    return await base.EditObjectPropertyAsync(aObject, aView, aLocation);
            }
        }

        /// <summary>
        /// Returns false for objects that are not harness connectors. Otherwise it moves the cursor
        /// as Utils.MoveCursorForPreferences decides, runs the connector location command and
        /// returns whether that command succeeded.
        /// </summary>
        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject aObject, ISCH_GraphicalViewInterface aView)
        {
            var harnessConnector = aObject as ISchHarnessConnector;
            if (harnessConnector == null)
            {
                return false;
            }

            Utils.MoveCursorForPreferences(aObject, aView);
            var commandEditLocationChanged = ProcessFactory.GetPGEditHarnessConnectorLocationCmd(aView, harnessConnector);
            return await RunInteractiveProcessAsync(commandEditLocationChanged, aView, true);
        }
    }
}
