/*
 * Lets the user resize an embedded RTF link's rectangle by dragging whichever corner or edge the
 * pointer hit, move it when the body is hit, and sizes it to its sheet before placement.
 * EditObjectPropertyAsync hit-tests the click location against the group and dispatches to one of
 * eight handle methods or to EditObjectLocationAsync. Each handle method measures the group's
 * bounding rectangle and puts the physical cursor on that handle, so the drag starts from the
 * handle rather than from the click point. It then builds the matching command from
 * ProcessFactory, runs it through RunInteractiveProcessAsync and returns that result.
 */
using System.Threading.Tasks;

namespace Melnotro.Sch.Commands.Editors
{
    using Melnotro.Sch.Base.WrapperInterfaces;
    using Melnotro.Sch.Commands.Extensions;
    using Melnotro.Sch.Commands.Framework;
    using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
    using Melnotro.Sch.Layer2Base.Utils;
    using rt_basic;
    using Rt_Schematic;
    using SCHInterfaces;

    /// <summary>
    /// Editor for embedded RTFs
    /// </summary>
    public class EditorRTFLink : EditorRectangularEntrycontainer
    {
        /// <summary>
        /// Top-right handle: the cursor starts at (Right, Top) of the bounding rectangle, so a
        /// rectangle from Left 100 to Right 300 with Top 50 puts the cursor at (300, 50) before the
        /// drag command runs.
        /// </summary>
        private async Task<bool> EditTopRightCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            // Passed by ref to the bounding-rectangle factory as its object-set argument, starting
            // from the type's default value.
            TObjectSet objectSet = default(TObjectSet);
            // The rectangle is measured again on each call, so it reflects the group's current
            // size after any earlier edit.
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Right, rect.Top);
            ICmd command = ProcessFactory.GetPGEditRTFLinkTopRightCornerCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Top-left handle: the cursor is placed at (Left, Top) before the top-left drag command
        /// runs.
        /// </summary>
        private async Task<bool> EditTopLeftCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Left, rect.Top);
            ICmd command = ProcessFactory.GetPGEditRTFLinkTopLeftCornerCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Bottom-right handle: the cursor is placed at (Right, Bottom).
        /// </summary>
        private async Task<bool> EditBottomRightCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Right, rect.Bottom);
            ICmd command = ProcessFactory.GetPGEditRTFLinkBottomRightCornerCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Bottom-left handle: the cursor is placed at (Left, Bottom).
        /// </summary>
        private async Task<bool> EditBottomLeftCornerAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Left, rect.Bottom);
            ICmd command = ProcessFactory.GetPGEditRTFLinkBottomLeftCornerCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Edge handles use the midpoint of the edge: with Left 100 and Right 300 the top handle
        /// puts the cursor at X 200 on the Top coordinate.
        /// </summary>
        private async Task<bool> EditTopAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY((rect.Left + rect.Right) / 2, rect.Top);
            ICmd command = ProcessFactory.GetPGEditRTFLinkTopCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Bottom edge: X is the midpoint of Left and Right, Y is Bottom.
        /// </summary>
        private async Task<bool> EditBottomAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY((rect.Left + rect.Right) / 2, rect.Bottom);
            ICmd command = ProcessFactory.GetPGEditRTFLinkBottomCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Left edge: X is Left and Y is the midpoint of Top and Bottom, so Top 50 and Bottom 250
        /// give Y 150.
        /// </summary>
        private async Task<bool> EditLeftAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Left, (rect.Bottom + rect.Top) / 2);
            ICmd command = ProcessFactory.GetPGEditRTFLinkLeftCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Right edge: X is Right and Y is the vertical midpoint, as for the left edge.
        /// </summary>
        private async Task<bool> EditRightAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            TObjectSet objectSet = default(TObjectSet);
            Basic.TCoordRect rect = BoundingRectangleFactory.Instance.Create(TBoundingRectangleType.brtObjectName, entryContainer, ref objectSet).Calculate();
            view.SetState_PhysicalCursorXY(rect.Right, (rect.Bottom + rect.Top) / 2);
            ICmd command = ProcessFactory.GetPGEditRTFLinkRightCmd(view, entryContainer);
            return await RunInteractiveProcessAsync(command, view, true);
        }

        /// <summary>
        /// Size editing acts on the whole group rather than one handle, so no cursor is
        /// repositioned here.
        /// </summary>
        protected override async Task<bool> EditSizeAsync(IRectangularGroup entryContainer, ISCH_GraphicalViewInterface view)
        {
            // Invalidating before the command repaints the old extent, and the second call after
            // it covers the new extent, so no stale outline is left on either side of the resize.
            entryContainer.GraphicallyInvalidate();
            ICmd command = ProcessFactory.GetProcessGraphicallyEditRTFLinkSizeCmd(view, entryContainer);
            bool result = await RunInteractiveProcessAsync(command, view, true);
            entryContainer.GraphicallyInvalidate();
            return result;
        }

        /// <summary>
        /// Returns false without editing when the object is not a rectangular group.
        /// </summary>
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, TLocation location)
        {
            var entryContainer = graphicalObject as IRectangularGroup;
            if (entryContainer == null)
            {
                return false;
            }

            // The hit test classifies the click location as the body, one of four corners or one
            // of four edges of the group.
            var hitTestResult = view.GetState_HitTestResult(entryContainer, location.X, location.Y);

            switch (hitTestResult)
            {
                case THitTestResult.isHitRectangularGroupBody:
                    return await EditObjectLocationAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupBottomLeftCorner:
                    return await EditBottomLeftCornerAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupTopLeftCorner:
                    return await EditTopLeftCornerAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupTopRightCorner:
                    return await EditTopRightCornerAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupBottomRightCorner:
                    return await EditBottomRightCornerAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupLeft:
                    return await EditLeftAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupRight:
                    return await EditRightAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupTop:
                    return await EditTopAsync(entryContainer, view);

                case THitTestResult.isHitRectangularGroupBottom:
                    return await EditBottomAsync(entryContainer, view);

                // Any other hit result falls back to moving the whole object, the same as a body
                // hit.
                default:
                    return await EditObjectLocationAsync(entryContainer, view);
            }
        }

        /// <summary>
        /// Objects that are not RTF links fail placement at once with pcError.
        /// </summary>
        protected override async Task<TPlacementResult> RunPlacementProcessesAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            var rtfObject = graphicalObject as IRTFLink;
            if (rtfObject == null)
            {
                return TPlacementResult.pcError;
            }

            var schDocument = rtfObject.GetOwnerDocumentExt();
            // The page size is set from the owning sheet before the base placement runs, so the
            // link enters placement already sized for that sheet.
            rtfObject.SetState_PageSizeForSheet(schDocument);

            return await base.RunPlacementProcessesAsync(graphicalObject, view);
        }
    }
}
