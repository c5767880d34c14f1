/*
 * Holds the short segments found in a region primitive and repairs them. Fix acts once per record:
 * after a successful non-board repair, the corrected flag makes later calls return true at once.
 * Board regions go to FixBoardOutline, which cleans the board outline instead. Other regions are
 * cleaned inside a BeginModify block. If no segments remain, the edit is cancelled and the
 * primitive is removed from its board. Otherwise the contour is rebuilt from the shape and the
 * edit is committed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.HealthChecker.Records
{

    [ExcludeFromCodeCoverage]
    public class HealthCheckMicrosegmentsRecord
        : HealthCheckPrimitiveRecord, RT_PCB.IPCB_HealthCheckMicrosegmentsRecord, RT_PCB.IPCB_HealthCheckRecordFixer
    {
        private readonly IList<RT_PCB.TCoordPointPair> microsegments;
        /// <summary>
        /// Set only at the end of the non-board path; the board-outline path leaves it false.
        /// </summary>
        private bool corrected = false;

        public HealthCheckMicrosegmentsRecord(RT_PCB.THealthCheckId argCheckId, int argViolationsCount, 
            RT_PCB.IPCB_Primitive argPrimitive, IList<RT_PCB.TCoordPointPair> microsegments)
            : base(argCheckId, argViolationsCount, argPrimitive) => this.microsegments = microsegments;

        public int GetCount() => GetViolationsCount();

        public RT_PCB.TCoordPointPair GetSegment(int argPos) => microsegments[argPos];

        public bool Fix()
        {
            if (corrected)
            {
                return true;
            }
            var primitive = GetPrimitive();

            // A zero native address means the underlying object no longer exists, so there is
            // nothing to repair.
            if (null == primitive || primitive.I_ObjectAddress() == IntPtr.Zero)
            {
                return false;
            }

            var regionUtils = primitive as RT_PCB.IPCB_RegionShape_Utils;

            if (null == regionUtils)
            {
                return false;
            }

            // A board region is repaired through the board's outline rather than by editing the
            // primitive itself.
            if (primitive is RT_PCB.IPCB_BoardRegion)
            {
                var board_ = primitive.GetState_Board() as PCBInterfaces.IPCB_Board2;

                return FixBoardOutline(board_);
            }

            primitive.BeginModify();
            // Redundant vertices are removed after cleanup; CleanUp takes the same 300 argument as
            // in FixBoardOutline.
            regionUtils.CleanUp(300);
            regionUtils.RemoveRedundantVertices();
            var regionShape = primitive as RT_PCB.IPCB_RegionShape;

            // With zero segments nothing usable is left. The open edit is cancelled before removal
            // so no modification is left pending on an object that is being removed.
            if (regionShape.GetState_ShapeSegmentCount() == 0)
            {
                var board = primitive.GetState_Board() as PCBInterfaces.IPCB_Board2;
                primitive.CancelModify();

                if (null != board)
                {
                    board.RemovePCBObject(primitive);
                }
            }
            else
            {
                // The contour is refreshed from the cleaned shape before EndModify commits the
                // change.
                regionShape.UpdateContourFromShape(true);
                primitive.EndModify();
            }

            corrected = true;
            return true;
        }

        /// <summary>
        /// Returning false leaves undo/redo to the caller.
        /// </summary>
        public bool IsUndoRedoHandledByImpl() => false;

        private bool FixBoardOutline(PCBInterfaces.IPCB_Board2 board)
        {
            // Gives up for a missing board or a board with RigidFlexAdvanced set; the board is
            // cast to IPCB_BoardEx2 to read that state.
            if (null == board || (board as RT_PCB.IPCB_BoardEx2).GetState_RigidFlexAdvanced())
            {
                return false;
            }

            RT_PCB.IPCB_BoardOutline boardOutline = board.GetState_BoardOutline();

            if (null == boardOutline)
            {
                return false;
            }

            boardOutline.BeginModify();
            (boardOutline as RT_PCB.IPCB_RegionShape_Utils)?.CleanUp(300);
            boardOutline.EndModify();
            // The region is rebuilt only after EndModify has committed the cleaned outline.
            boardOutline.RebuildRegion(false, false, false);

            return true;
        }
    }
}
