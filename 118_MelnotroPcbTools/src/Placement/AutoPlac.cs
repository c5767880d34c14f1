/*
 * Repositions PCB components and rooms: it snaps selected parts to the board's component grid
 * measured from the board origin, pushes overlapping components apart while keeping placer
 * clearances and grid alignment, sets text autoposition modes, and reads pick-and-place file
 * headers and tokens. Overlap clearing runs ClearComp → PushApart → SlideApart →
 * SlideAlongX/SlideAlongY → MoveComponentToXY, with AdjustPushedCompToGrid correcting each trial
 * position before PositionCheck accepts or rejects it. Every position or text change is wrapped in
 * BeginModify/EndModify and invalidated on screen both before and after, so the old and new
 * extents are both redrawn. Static fields are shared across calls: the wavefront lists and
 * counters, the bounds that SetMaxMin widens, and the two flag fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Windows_NT_shared;
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;
using GraphicalInterface;
using Melnotro.Pcb.DataModel.Iterators;
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.DataModel.Wrappers.Common;
using Melnotro.Pcb.Tools.Common;
using CodeSmithUtils;
using DatamodelCompatibility_intf;
using PCBInterfaces;
using RT_PCB;

namespace Melnotro.Pcb.Tools.Placement
{
    public static partial class AutoPlac
    {
        /// <summary>
        /// Upper limit on the selected-component count used as the progress-bar total in
        /// MoveAllCompsToGrid; counting stops rising once it reaches 1000.
        /// </summary>
        private const short maxComps = 1000;

        /// <summary>
        /// Wavefront bookkeeping shared by the overlap-clearing routines: ClearComp increments
        /// nextWaveCount and then stores a freed component at that index, so the count is the index
        /// of the last stored entry rather than the number of entries.
        /// </summary>
        private static int currentWaveCount;
        private static int nextWaveCount;
        private static List<Comp> currentWaveFront = new List<Comp>();
        private static List<Comp> nextWaveFront = new List<Comp>();

        /// <summary>
        /// These four bounds are widened in place by TAutoPlacCallHelper.SetMaxMin from pad
        /// coordinates, so they only give a true extent if they are seeded before the pads are
        /// visited.
        /// </summary>
        private static int cminX; // coordinate x minimum of component
        private static int cmaxX; // coordinate x maximum of component
        private static int cminY; // coordinate y minimum of component
        private static int cmaxY; // coordinate y maximum of component

        /// <summary>
        /// Returns an iterator over aBoard restricted to the given object kinds and layer
        /// partitions; the caller uses and releases it.
        /// </summary>
        private static BoardIterator GetBoardIterator(Board aBoard, TObjectSet objectSet, TLayerPartitionSet layerSet)
        {
            BoardIterator localIter = new BoardIterator(aBoard);
            localIter.SetState_FilterObject(objectSet);
            localIter.SetState_FilterLayers(layerSet);
            return localIter;
        }

        /// <summary>
        /// Snaps every selected component to the nearest component-grid point. If any selected
        /// component is locked, the user must confirm before anything moves.
        /// </summary>
        public static void MoveAllCompsToGrid(Board aBoard)
        {
            int noOfComps = 0;

            // Check whether components are moveable
            if (!ComponentsMoveable(aBoard) && !ConfirmMovingOfLockedComponents())
            {
                return;
            }

            // This first pass only counts the selected components, and only so that the progress
            // controller gets a total; the moves happen in the sweep further down.
            using (var iter = GetBoardCompIteratorTopBottom(aBoard))
            {
                for (Comp comp = iter.First<Comp>(); comp != null; comp = iter.Next<Comp>())
                {
                    if (comp.Selected) // If selected then
                    {
                        if (noOfComps < maxComps) noOfComps++;
                    }
                }

                IPCB_Board2 lIPCB_main_board = DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard);
                IGlobalVariables globalVariables = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables();
                // The progress bar and the abort flag are reset before the sweep because
                // ReGridComp updates the percentage and checks for ESC on every selected
                // component.
                lIPCB_main_board.GetState_PercentController().InitPercent("Moving components to grid... (ESC to abort)", true);
                lIPCB_main_board.GetState_PercentController().SetTotalPercentCount(noOfComps);
                globalVariables.SetSystemAborted(false);

                // Every component on the board is visited; ReGridComp itself skips unselected
                // ones, which matches the earlier count.
                aBoard.ProcessAllComponents(primitive => ReGridComp((Comp)primitive), false);

                lIPCB_main_board.GetState_PercentController().ResetPercent();
            }
        }

        /// <summary>
        /// When true, ReGridRoom also moves the objects found inside and around a room by the same
        /// delta as the room; it starts false.
        /// </summary>
        private static bool gV_ReGridRoomPrimitives = false;

        /// <summary>
        /// Detects the pick-and-place format from the file's first line and hands the file to the
        /// matching reader; the csv variant is passed to the same reader as the plain one, with a
        /// flag. Any exception, including a missing file or an empty file, ends in one generic
        /// error message.
        /// </summary>
        public static void PlaceFromFile(Board aBoard, string fileName)
        {
            TPickAndPlaceVersion lVersion = TPickAndPlaceVersion.ppUnknown;

            try
            {
                // GetPickAndPlaceFileVersion returns true on every path, so an unrecognised file
                // reaches the default branch with ppUnknown and gets its own error message.
                if (GetPickAndPlaceFileVersion(fileName, ref lVersion))
                {
                    switch (lVersion)
                    {
                        case TPickAndPlaceVersion.ppAD16andEarlier:
                        case TPickAndPlaceVersion.ppAD16andEarlier_csv:
                            PlaceFromFile_AD16(aBoard, fileName, lVersion == TPickAndPlaceVersion.ppAD16andEarlier_csv);
                            break;
                        case TPickAndPlaceVersion.ppAD17Up:
                            PlaceFromFile_AD17Up(aBoard, fileName);
                            break;
                        default:
                            DXP.Utils.ShowError("Unknown pick and place file format", "");
                            break;
                    }
                }
            }
            catch
            {
                DXP.Utils.ShowError("Problem encountered with pick and place file, check format.", "");
            }
        }

        /// <summary>
        /// Repeats a pick-and-shove cycle: while OldSelectComponent returns true with a component
        /// in sC, that component is shoved, so the loop ends only when selection returns false.
        /// </summary>
        public static void ShoveComponents(Board aBoard, IPCBGraphicalViewInterface aPCBView_Graphical)
        {
            Comp sC = null;

            while (OldSelectComponent(ref sC, aBoard, aPCBView_Graphical))
            {
                ShoveComp(aBoard, sC);
            }
        }

        /// <summary>
        /// Sets the designator and comment autoposition modes on every selected component on either
        /// side of the board. A true noChange flag leaves that text alone.
        /// </summary>
        public static void AutopositionText(Board aBoard, TTextAutoposition aNamePosition, TTextAutoposition aCommentPosition, bool nameNoChange, bool commentNoChange)
        {
            // With both flags set there is nothing to change, so the board is not even iterated.
            if (nameNoChange && commentNoChange) return;

            using (var iter = GetBoardCompIteratorTopBottom(aBoard))
            {
                for (Comp comp = iter.First<Comp>(); comp != null; comp = iter.Next<Comp>())
                {
                    if (comp.Selected) // If selected then
                    {
                        ((Board)comp.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(comp);
                        // The component is invalidated before the modify (old extent) and again in
                        // the finally block (new extent), and EndModify runs even if a setter
                        // throws, so no component is left inside an open modify.
                        comp.BeginModify(true);

                        try
                        {
                            if (!nameNoChange)
                            {
                                comp.SetState_PlaceNameAutoposition(aNamePosition);
                            }
                            if (!commentNoChange)
                            {
                                comp.SetState_PlaceCommentAutoposition(aCommentPosition);
                            }
                        }
                        finally
                        {
                            comp.EndModify(IntPtr.Zero);
                            ((Board)comp.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(comp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Example with a grid of 10: for x = 23 the truncated quotient 2 gives 20, which is below
        /// x, so the loop adds one grid step and returns 30. For x = -23 truncation toward zero
        /// gives -20, which is already not less than x and is returned unchanged.
        /// </summary>
        public static int CompGridCorrectUpX(Board aBoard, int x)
        {
            // This function takes x and returns an integer multiple
            // of the componentgrid size in the x-dimension which is not less
            // than x.
            int t;

            // Math.Truncate cuts toward zero, so for positive x this is the grid point at or below
            // x; the loop then steps up from it.
            t = (int)Math.Round(Math.Truncate(x / aBoard.ComponentGridSizeX) * aBoard.ComponentGridSizeX);
            if (t == x)
            {
                return x;
            }

            // Only runs when x is not already on the grid; for positive x one step is enough,
            // since t starts less than one grid step below x.
            while (t < x)
            {
                t = (int)Math.Round(t + aBoard.ComponentGridSizeX);
            }

            return t;
        }

        /// <summary>
        /// Example with a grid of 10: 27 gives 20 and -27 gives -20. The result moves toward zero,
        /// so for negative x it is at or above x.
        /// </summary>
        public static int CompGridCorrectDownX(Board aBoard, int x)
        {
            // This function takes x and returns an integer multiple
            // of the componentgrid size in the x-dimension, truncated
            // towards zero.
            return (int)Math.Round(Math.Truncate(x / aBoard.ComponentGridSizeX) * aBoard.ComponentGridSizeX);
        }

        /// <summary>
        /// Same method as CompGridCorrectUpX, applied to the Y grid size and a Y coordinate.
        /// </summary>
        public static int CompGridCorrectUpY(Board aBoard, int y)
        {
            // This function takes y and returns an integer multiple
            // of the componentgrid size in the y-dimension which is not less
            // than y.
            int t;

            t = (int)Math.Round(Math.Truncate(y / aBoard.ComponentGridSizeY) * aBoard.ComponentGridSizeY);
            if (t == y)
            {
                return y;
            }

            while (t < y)
            {
                t = (int)Math.Round(t + aBoard.ComponentGridSizeY);
            }

            return t;
        }

        public static int CompGridCorrectDownY(Board aBoard, int y)
        {
            // This function takes y and returns an integer multiple
            // of the componentgrid size in the y-dimension, truncated
            // towards zero.
            return (int)Math.Round(Math.Truncate(y / aBoard.ComponentGridSizeY) * aBoard.ComponentGridSizeY);
        }

        /// <summary>
        /// Releases the component's primitives, disposes it and clears the caller's reference
        /// through ref. A null reference is accepted and left as it is.
        /// </summary>
        private static void FreeAndNilComponent(ref Comp comp)
        {
            if (comp == null)
            {
                return;
            }

            comp.FreePrimitives();
            comp.Dispose();
            comp = null;
        }

        /// <summary>
        /// Snaps one selected component's reference point to the component grid, offset by the
        /// board origin. It picks the nearer of the up and down candidates on each axis and moves
        /// the component only if a coordinate changes.
        /// </summary>
        private static void ReGridComp(Comp p)
        {
            // Select the components that must be re-gridded
            // and regrid them.
            int x, y, xGrdCorrct, yGrdCorrct, tempX, tempY;
            Board lBoard;

            lBoard = (Board)p.OwnerBoard;

            if (!p.Selected) return;

            AbortChecker.CheckAbort();
            DataModel.Wrappers.Common.Utils.GetIPCBBoard(lBoard).GetState_PercentController().UpdatePercent();

            x = DataModel.Common.GetField.GetComponentX(p);
            y = DataModel.Common.GetField.GetComponentY(p);
            // Grid rounding is done on offsets from the board origin and the origin is added back,
            // so the grid is anchored at the origin rather than at absolute zero.
            tempX = x - lBoard.OriginX;
            tempY = y - lBoard.OriginY;

            xGrdCorrct = CompGridCorrectUpX(lBoard, tempX) + lBoard.OriginX;
            // Example with a grid of 10 and an offset of 26: up is 30 (distance 4) and down is 20
            // (distance 6), so 30 wins. At 25 both distances are 5, the strict comparison fails
            // and down (20) is used.
            if (Math.Abs(x - xGrdCorrct) < Math.Abs(x - (CompGridCorrectDownX(lBoard, tempX) + lBoard.OriginX)))
            {
                x = xGrdCorrct;
            }
            else
            {
                x = CompGridCorrectDownX(lBoard, tempX) + lBoard.OriginX;
            }

            yGrdCorrct = CompGridCorrectUpY(lBoard, tempY) + lBoard.OriginY;
            if (Math.Abs(y - yGrdCorrct) < Math.Abs(y - (CompGridCorrectDownY(lBoard, tempY) + lBoard.OriginY)))
            {
                y = yGrdCorrct;
            }
            else
            {
                y = CompGridCorrectDownY(lBoard, tempY) + lBoard.OriginY;
            }

            // Components already on the grid are not opened for modification or redrawn.
            if (x != DataModel.Common.GetField.GetComponentX(p) || y != DataModel.Common.GetField.GetComponentY(p))
            {
                lBoard.ViewManager.GraphicallyInvalidatePrimitive(p);
                p.BeginModify(true);

                try
                {
                    p.MoveToXY(x, y);
                }
                finally
                {
                    p.EndModify(IntPtr.Zero);
                    lBoard.ViewManager.GraphicallyInvalidatePrimitive(p);
                }
            }

            // The document is marked changed for every selected component visited, even when it
            // did not move.
            lBoard.SetState_DocumentHasChanged();
        }

        /// <summary>
        /// Snaps a selected, movable room so that the lower-left corner of its bounding rectangle
        /// lies on the component grid relative to the board origin. Rooms that fail any of the
        /// three checks are left untouched.
        /// </summary>
        private static void ReGridRoom(ConfinementConstraint room)
        {
            // Select the rooms that must be re-gridded and re-grid them.
            // Move also the room with all items in the room.

            int x, y, xGrdCorrct, yGrdCorrct, tempX, tempY;

            int minX = 0;
            int minY = 0;
            int maxX = 0;
            int maxY = 0;

            List<Primitive> roomPrimitiveObjects = new List<Primitive>();
            List<Primitive> primitiveObjects = new List<Primitive>();
            List<Primitive> roomNeigbouringItems = new List<Primitive>();

            Board lBoard = (Board)room.OwnerBoard;

            if (!room.IsRoom()) return;
            if (!room.Selected) return;
            if (!room.Moveable()) return;

            AbortChecker.CheckAbort(); // ESC to abort process
            DataModel.Wrappers.Common.Utils.GetIPCBBoard(lBoard).GetState_PercentController().UpdatePercent();

            // Only minX and minY are used for snapping; the max values are filled by the call but
            // not used afterwards.
            room.GetState_BoundingRectangle(ref minX, ref minY, ref maxX, ref maxY);

            tempX = minX - lBoard.OriginX;
            tempY = minY - lBoard.OriginY;

            // The local function reads x and y when it is called, not when it is declared, so it
            // always moves by the delta computed in the steps below, for example from a corner at
            // 1037 to a grid point at 1040 it moves by +3.
            void DoMoveBy(Primitive objectToMove)
            {
                lBoard.ViewManager.GraphicallyInvalidatePrimitive(objectToMove);
                objectToMove.BeginModify(true);

                try
                {
                    objectToMove.MoveByXY(x - minX, y - minY);
                }
                finally
                {
                    objectToMove.EndModify(IntPtr.Zero);
                    lBoard.ViewManager.GraphicallyInvalidatePrimitive(objectToMove);
                }
            }

            xGrdCorrct = CompGridCorrectUpX(lBoard, tempX) + lBoard.OriginX;
            if (Math.Abs(minX - xGrdCorrct) < Math.Abs(minX - (CompGridCorrectDownX(lBoard, tempX) + lBoard.OriginX)))
            {
                x = xGrdCorrct;
            }
            else
            {
                x = CompGridCorrectDownX(lBoard, tempX) + lBoard.OriginX;
            }

            yGrdCorrct = CompGridCorrectUpY(lBoard, tempY) + lBoard.OriginY;
            if (Math.Abs(minY - yGrdCorrct) < Math.Abs(minY - (CompGridCorrectDownY(lBoard, tempY) + lBoard.OriginY)))
            {
                y = yGrdCorrct;
            }
            else
            {
                y = CompGridCorrectDownY(lBoard, tempY) + lBoard.OriginY;
            }

            // Nothing moves when the corner is already on the grid on both axes.
            if (minX != x || minY != y)
            {
                DoMoveBy(room);

                // With the flag set, the room's own primitives and the surrounding objects that
                // FindRoomObjects returns are shifted by the same delta as the room. The
                // neighbouring-items list is collected but not moved.
                if (gV_ReGridRoomPrimitives)
                {
                    roomPrimitiveObjects = new List<Primitive>();
                    roomNeigbouringItems = new List<Primitive>();
                    primitiveObjects = new List<Primitive>();

                    Common.Utils.FindRoomObjects(false, true, lBoard, room, roomPrimitiveObjects, null, roomNeigbouringItems, primitiveObjects, false, true);

                    int i;
                    int roomPrimitiveCount = roomPrimitiveObjects.Count;
                    for (i = 0; i < roomPrimitiveCount; i++)
                    {
                        DoMoveBy(roomPrimitiveObjects[i]);
                    }

                    int primitiveCount = primitiveObjects.Count;
                    for (i = 0; i < primitiveCount; i++)
                    {
                        DoMoveBy(primitiveObjects[i]);
                    }
                }
            }

            lBoard.SetState_DocumentHasChanged();
        }

        /// <summary>
        /// Used in a sweep over primitives: it only ever lowers gV_ComponentsMovable when a
        /// selected primitive cannot be moved and never raises it, so the flag must be true before
        /// the sweep for the result to mean anything.
        /// </summary>
        private static void CheckPrimitiveMoveable(Primitive p)
        {
            if (p.Selected)
            {
                if (!p.Moveable())
                {
                    gV_ComponentsMovable = false;
                }
            }
        }

        /// <summary>
        /// Result of a CheckPrimitiveMoveable sweep; false means at least one selected primitive
        /// was locked.
        /// </summary>
        private static bool gV_ComponentsMovable = false;

        private static bool ConfirmMovingOfLockedComponents()
        {
            string S;
            S = "This selection contains locked component(s). Continue?";

            return DXP.Utils.ConfirmNoYes(S);
        }

        private static int CoordAdd(int x, int y)
        {
            return x + y;
        }

        private static int CompXCentre(Comp p)
        {
            // The centre is the sum of the two halves, each rounded separately with Math.Round's
            // banker's rounding. For example, lx = 100 and hx = 301 give 50 + 150 (150.5 rounds to
            // even) = 200.
            return CoordAdd((int)Math.Round(p.hx / 2d), (int)Math.Round(p.lx / 2d));
        }

        private static int CompXSize(Comp p)
        {
            return p.hx - p.lx;
        }

        private static int CompYCentre(Comp p)
        {
            return CoordAdd((int)Math.Round(p.hy / 2d), (int)Math.Round(p.ly / 2d));
        }

        private static int CompYSize(Comp p)
        {
            return p.hy - p.ly;
        }

        /// <summary>
        /// Rounds x to the nearest multiple of gridSize, with halves going to the even multiple.
        /// With a grid of 10: 14 → 10, 15 → 20, 25 → 20.
        /// </summary>
        private static int BackWardMoveToGrid(int x, int gridSize)
        {
            return (int)Math.Round((double)x / gridSize) * gridSize;
        }

        /// <summary>
        /// For positive x this rounds up to the next multiple, for example 23 → 30 with a grid of
        /// 10. For negative x the remainder is not positive, so -23 → -20 (toward zero).
        /// </summary>
        private static int ForwardMoveToGrid(int x, int gridSize)
        {
            int c = x / gridSize;
            if (x % gridSize > 0)
                c = c + 1;
            return c * gridSize;
        }

        /// <summary>
        /// newX and newY are the intended centre. The component's reference point after the move is
        /// computed as u and v, snapped to the grid, and the same correction is applied to the
        /// centre. Example with a grid of 100, reference X 1000, centre X 1050 and newX 1200: u =
        /// 1150, a forward snap gives 1200, and newX becomes 1250. A positive move rounds up;
        /// otherwise the point rounds to the nearest grid line.
        /// </summary>
        private static void AdjustPushedCompToGrid(Comp p, int gridSizeX, int gridSizeY, ref int newX, ref int newY)
        {
            //Adjust the position to which the comp will be pushed so that
            //the reference point is a factor of the gridsize
            int s, t, u, v;

            s = CompXCentre(p);
            t = CompYCentre(p);
            u = CoordAdd(DataModel.Common.GetField.GetComponentX(p), newX - s);
            v = CoordAdd(DataModel.Common.GetField.GetComponentY(p), newY - t);

            if (newX - s > 0)
            {
                newX = CoordAdd(newX, ForwardMoveToGrid(u, gridSizeX) - u);
            }
            else
            {
                newX = CoordAdd(newX, BackWardMoveToGrid(u, gridSizeX) - u);
            }

            if (newY - t > 0)
            {
                newY = CoordAdd(newY, ForwardMoveToGrid(v, gridSizeY) - v);
            }
            else
            {
                newY = CoordAdd(newY, BackWardMoveToGrid(v, gridSizeY) - v);
            }
        }

        /// <summary>
        /// Two distinct components count as overlapping only when they are on the same layer and
        /// their bounding rectangles meet, as judged by Utility.RectTouch; a component never
        /// overlaps itself.
        /// </summary>
        private static bool Overlap(Comp p1, Comp p2)
        {
            //Check for overlap
            //Do not overlay p against p and only find overlaps on the same layer
            bool result = false;
            if (!object.ReferenceEquals(p1, p2) && (p1.Layer == p2.Layer))
            {
                result = Utility.RectTouch(p1.lx, p1.ly, p1.hx, p1.hy, p2.lx, p2.ly, p2.hx, p2.hy);
            }
            return result;
        }

        /// <summary>
        /// newX and newY are the desired centre. The reference point is moved to centre +
        /// (reference − current centre), so the component's offset between centre and reference is
        /// kept. With the example above, centre 1250 puts the reference at 1250 + 1000 − 1050 =
        /// 1200.
        /// </summary>
        private static void MoveComponentToXY(int newX, int newY, Comp p)
        {
            ((Board)p.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(p);
            p.BeginModify(true);

            try
            {
                p.MoveToXY(CoordAdd(CoordAdd(newX, DataModel.Common.GetField.GetComponentX(p)), -CompXCentre(p)), CoordAdd(CoordAdd(newY, DataModel.Common.GetField.GetComponentY(p)), -CompYCentre(p)));
            }
            finally
            {
                p.EndModify(IntPtr.Zero);
                ((Board)p.OwnerBoard).ViewManager.GraphicallyInvalidatePrimitive(p);
            }
        }

        private static IPCB_AdvancedPlacerOptions PlacerOptions(Board aBoard)
        {
            return DataModel.Wrappers.Common.Utils.GetIPCBBoard(aBoard).GetState_PlacerOptions();
        }

        /// <summary>
        /// Called after a blocked push. It tries up to ten grid steps below the blocked Y, then up
        /// to ten above, always measured from the original Y j. It moves the component at the first
        /// position PositionCheck reports as not blocked; bounced stays true if all twenty fail.
        /// </summary>
        private static void SlideAlongY(int newX, int newY, int xsize, int ysize, Comp pushed, Comp shoved, ref bool bounced)
        {
            int i, j;

            Board aBoard = (Board)shoved.OwnerBoard;

            // Try negative slides first
            i = -1;
            j = newY;

            while (i >= -10)
            {
                // Each trial recomputes newY from j, but newX is passed by ref into
                // AdjustPushedCompToGrid and carries any earlier correction into later trials.
                newY = j + (int)Math.Round(aBoard.ComponentGridSizeY * i);

                //Adjust to grid
                AdjustPushedCompToGrid(pushed, (int)Math.Round(aBoard.ComponentGridSizeX), (int)Math.Round(aBoard.ComponentGridSizeY), ref newX, ref newY);

                bounced = PositionCheck(aBoard, newX, newY, xsize, ysize);
                if (!bounced)
                {
                    MoveComponentToXY(newX, newY, pushed);
                    // Setting i past the end of the range is how a successful move ends the loop.
                    i = -11;
                }
                else i--;
            }

            // Then try positive slides
            if (bounced)
            {
                // The positive pass runs only when every negative step was blocked.
                i = 1;
                while (i <= 10)
                {
                    newY = j + (int)Math.Round(Math.Round(aBoard.ComponentGridSizeY) * i);
                    AdjustPushedCompToGrid(pushed, (int)Math.Round(aBoard.ComponentGridSizeX), (int)Math.Round(aBoard.ComponentGridSizeY), ref newX, ref newY);

                    bounced = PositionCheck(aBoard, newX, newY, xsize, ysize);
                    if (!bounced)
                    {
                        MoveComponentToXY(newX, newY, pushed);
                        i = 11;
                    }
                    else i++;
                }
            }
        }

        /// <summary>
        /// Mirror of SlideAlongY on the X axis: up to ten grid steps to the left of the original X,
        /// then up to ten to the right, stopping at the first position that is not blocked.
        /// </summary>
        private static void SlideAlongX(int newX, int newY, int xsize, int ysize, Comp pushed, Comp shoved, ref bool bounced)
        {
            int i, j;

            Board aBoard = (Board)shoved.OwnerBoard;

            //Try negative slides first
            i = -1;
            j = newX;

            while (i >= -10)
            {
                newX = j + (int)Math.Round(Math.Round(aBoard.ComponentGridSizeX) * i);
                //Adjust to grid
                AdjustPushedCompToGrid(pushed, (int)Math.Round(aBoard.ComponentGridSizeX), (int)Math.Round(aBoard.ComponentGridSizeY), ref newX, ref newY);
                bounced = PositionCheck(aBoard, newX, newY, xsize, ysize);
                if (!bounced)
                {
                    MoveComponentToXY(newX, newY, pushed);
                    i = -11;
                }
                else i--;
            }

            // Then try positive slides
            if (bounced)
            {
                i = 1;
                while (i <= 10)
                {
                    newX = j + (int)Math.Round(Math.Round(aBoard.ComponentGridSizeX) * i);
                    AdjustPushedCompToGrid(pushed, (int)Math.Round(aBoard.ComponentGridSizeX), (int)Math.Round(aBoard.ComponentGridSizeY), ref newX, ref newY);
                    bounced = PositionCheck(aBoard, newX, newY, xsize, ysize);
                    if (!bounced)
                    {
                        MoveComponentToXY(newX, newY, pushed);
                        i = 11;
                    }
                    else i++;
                }
            }
        }

        /// <summary>
        /// Components with 14 or more physical pins use the large-component clearance from the
        /// placer options; all others use the small clearance.
        /// </summary>
        private static bool IsBigIC(Comp cmp)
        {
            // Check for big IC (>=14 pins)
            return PhysicalPins(cmp) >= 14;
        }

        /// <summary>
        /// Tries to move pushed to one trial position relative to shoved. A zero offset keeps
        /// pushed's current centre on that axis, and a non-zero offset places pushed's centre at
        /// shoved's centre plus the offset. If that spot is blocked, it slides along the
        /// perpendicular axis.
        /// </summary>
        private static void SlideApart(Comp shoved, Comp pushed, int xoffSet, int yOffSet, ref bool bounced)
        {
            int xsize, ysize;
            int newX, newY;

            Board aBoard = (Board)shoved.OwnerBoard;
            bounced = false;
            if (xoffSet == 0)
            {
                newX = CompXCentre(pushed);
            }
            else
            {
                newX = CoordAdd(CompXCentre(shoved), xoffSet);
            }

            if (yOffSet == 0)
            {
                newY = CompYCentre(pushed);
            }
            else
            {
                newY = CoordAdd(CompYCentre(shoved), yOffSet);
            }

            // The clearance is added to the component's full width and height, so the checked
            // footprint grows by the clearance on each axis.
            if (IsBigIC(pushed))
            {
                //Use the large component clearance
                xsize = CoordAdd(CompXSize(pushed), PlacerOptions(aBoard).GetState_PlaceLargeClear());
                ysize = CoordAdd(CompYSize(pushed), PlacerOptions(aBoard).GetState_PlaceLargeClear());
            }
            else
            {
                //Use the small component clearance
                xsize = CoordAdd(CompXSize(pushed), PlacerOptions(aBoard).GetState_PlaceSmallClear());
                ysize = CoordAdd(CompYSize(pushed), PlacerOptions(aBoard).GetState_PlaceSmallClear());
            }

            // Adjust newX and newY to correspond to grid positions
            AdjustPushedCompToGrid(pushed, (int)Math.Round(aBoard.ComponentGridSizeX), (int)Math.Round(aBoard.ComponentGridSizeY), ref newX, ref newY);
            bounced = PositionCheck(aBoard, newX, newY, xsize, ysize);
            if (!bounced)
            {
                MoveComponentToXY(newX, newY, pushed);
            }
            else
            {
                // Problem with movement so try to slide comp along to get rid of
                // conflict
                if (xoffSet == 0)     // Required movement was in y direction
                {
                    // A blocked vertical push slides sideways along X, and a blocked horizontal
                    // push slides along Y.
                    SlideAlongX(newX, newY, xsize, ysize, pushed, shoved, ref bounced);
                }
                else  // Movement was in x direction
                {
                    SlideAlongY(newX, newY, xsize, ysize, pushed, shoved, ref bounced);
                }
            }
        }

        /// <summary>
        /// Returns offset with the sign that keeps j on the side of i where it already lies: if i's
        /// centre is to the right, j goes left (negative). Equal centres have no side, so the sign
        /// is chosen at random with even odds.
        /// </summary>
        private static int DirectXSlide(Comp i, Comp j, int offset)
        {
            if (CompXCentre(i) == CompXCentre(j))
            {
                if (Random.Shared.NextDouble() >= 0.5)
                {
                    return offset;
                }
                else
                {
                    return 0 - offset;
                }
            }

            if (CompXCentre(i) > CompXCentre(j))
            {
                return 0 - offset;
            }
            else
            {
                return offset;
            }
        }

        private static int DirectYSlide(Comp i, Comp j, int offset)
        {
            if (CompYCentre(i) == CompYCentre(j))
            {
                if (Random.Shared.NextDouble() >= 0.5)
                {
                    return offset;
                }
                else
                {
                    return 0 - offset;
                }
            }

            if (CompYCentre(i) > CompYCentre(j))
            {
                return 0 - offset;
            }
            else
            {
                return offset;
            }
        }

        /// <summary>
        /// Separates pushed from shoved. It works out the centre distance at which their
        /// clearance-padded boxes just meet, then tries up to eight positions: the four axis
        /// directions ordered by which axis needs less travel, then the four diagonals. On return
        /// bouncedComp is pushed if every try was blocked, and null otherwise.
        /// </summary>
        private static void PushApart(Comp shoved, Comp pushed, ref Comp bouncedComp)
        {
            bool boundOut = false;
            int shovedX, shovedY;
            int pushedX, pushedY;
            int shovedXSize, shovedYSize;
            int pushedXSize, pushedYSize;
            int diffX, diffY;
            int xOffset, yOffset;
            Board aBoard = (Board)shoved.OwnerBoard;

            shovedX = CompXCentre(shoved);
            shovedY = CompYCentre(shoved);
            pushedX = CompXCentre(pushed);
            pushedY = CompYCentre(pushed);

            if (IsBigIC(shoved))
            {
                shovedXSize = CoordAdd(CompXSize(shoved), PlacerOptions(aBoard).GetState_PlaceLargeClear());
                shovedYSize = CoordAdd(CompYSize(shoved), PlacerOptions(aBoard).GetState_PlaceLargeClear());
            }
            else
            {
                shovedXSize = CoordAdd(CompXSize(shoved), PlacerOptions(aBoard).GetState_PlaceSmallClear());
                shovedYSize = CoordAdd(CompYSize(shoved), PlacerOptions(aBoard).GetState_PlaceSmallClear());
            }

            if (IsBigIC(pushed))
            {
                pushedXSize = CoordAdd(CompXSize(pushed), PlacerOptions(aBoard).GetState_PlaceLargeClear());
                pushedYSize = CoordAdd(CompYSize(pushed), PlacerOptions(aBoard).GetState_PlaceLargeClear());
            }
            else
            {
                pushedXSize = CoordAdd(CompXSize(pushed), PlacerOptions(aBoard).GetState_PlaceSmallClear());
                pushedYSize = CoordAdd(CompYSize(pushed), PlacerOptions(aBoard).GetState_PlaceSmallClear());
            }

            diffX = Math.Abs(shovedX - pushedX);

            diffY = Math.Abs(shovedY - pushedY);

            // The offset is half of each padded size added together, i.e. the centre-to-centre
            // distance at which the padded boxes touch. For example, padded widths of 200 and 100
            // give 100 + 50 = 150.
            xOffset = DirectXSlide(shoved, pushed, CoordAdd((int)Math.Round(shovedXSize / 2d), (int)Math.Round(pushedXSize / 2d)));
            yOffset = DirectYSlide(shoved, pushed, CoordAdd((int)Math.Round(shovedYSize / 2d), (int)Math.Round(pushedYSize / 2d)));

            // Picks the axis whose required centre distance is closest to the current one.
            // Example: an X offset of 150 with diffX 120 needs 30 more, and a Y offset of 150 with
            // diffY 20 needs 130, so X is tried first.
            if (Math.Abs(Math.Abs(xOffset) - diffX) <= Math.Abs(Math.Abs(yOffset) - diffY))
            {
                //Try to move along x first
                SlideApart(shoved, pushed, xOffset, 0, ref boundOut);
                //Move along y axis once
                if (boundOut)
                {
                    SlideApart(shoved, pushed, 0, yOffset, ref boundOut);
                }
                //Move along -y
                if (boundOut)
                {
                    SlideApart(shoved, pushed, 0, -yOffset, ref boundOut);
                }
                //Move along -x
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, 0, ref boundOut);
                }
                //Then the diagonals
                if (boundOut)
                {
                    SlideApart(shoved, pushed, xOffset, yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, xOffset, -yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, -yOffset, ref boundOut);
                }
            }
            else
            {
                SlideApart(shoved, pushed, 0, yOffset, ref boundOut);
                if (boundOut)
                {
                    SlideApart(shoved, pushed, xOffset, 0, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, 0, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, 0, -yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, xOffset, yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, xOffset, -yOffset, ref boundOut);
                }
                if (boundOut)
                {
                    SlideApart(shoved, pushed, -xOffset, -yOffset, ref boundOut);
                }
            }

            // boundOut still true means the last SlideApart, and so every earlier try, found no
            // free position.
            if (boundOut)
            {
                bouncedComp = pushed;
            }
            else
            {
                bouncedComp = null;
            }
        }

        /// <summary>
        /// Before the overlap search, clears every component's index to 0 except those already
        /// holding 1, so that marker survives the reset.
        /// </summary>
        private static void SetAllCompForFindingOverLaps(Comp p)
        {
            if (DataModel.Common.GetField.GetIndex(p) != 1)
            {
                DataModel.Common.GetField.SetIndex(p, (ushort)0);
            }
        }

        /// <summary>
        /// Unconditionally clears the component's index to 0, unlike SetAllCompForFindingOverLaps.
        /// </summary>
        private static void SetCompIndexZero(Comp p)
        {
            DataModel.Common.GetField.SetIndex(p, (ushort)0);
        }

        /// <summary>
        /// Pushes away the components overlapping p1, one at a time. Each component that was moved
        /// clear is queued on the next wavefront so its own overlaps can be handled in a later
        /// wave.
        /// </summary>
        private static void ClearComp(Board aBoard, Comp p1)
        {
            Comp p2 = null;
            Comp pushed = null;
            int i;
            // The overlap count is taken once before any moves, so the loop runs at most that many
            // times even if pushes create or remove overlaps.
            int noof_overlaps = NoOfOverLaps(p1);
            i = 0;
            IGlobalVariables globalVariables = Melnotro.Pcb.DataModel.Wrappers.EntryPoint.Instance.GetGlobalVariables();

            // All component index markers other than 1 are reset before FindOverLap is asked for
            // the first overlapping component.
            aBoard.ProcessAllComponents(comp => SetAllCompForFindingOverLaps((Comp)comp), false);

            while (i < noof_overlaps)
            {
                // The loop ends early when FindOverLap returns false or the user has aborted.
                if (!FindOverLap(p1, ref p2) || globalVariables.GetSystemAborted())
                {
                    break;
                }

                AbortChecker.CheckAbortOnce();
                i++;
                PushApart(p1, p2, ref pushed);
                aBoard.ViewManager.GraphicallyInvalidatePrimitive(p1);

                // A null result means the push succeeded, so p2 has moved and goes onto the next
                // wavefront. Components that could not be moved are not queued.
                if (pushed == null)
                {
                    nextWaveCount++;
                    nextWaveFront[nextWaveCount] = p2;
                }
            }
        }

        /// <summary>
        /// Reads the component's rotation into rot.
        /// </summary>
        private static void GetRotation(Comp p, out double rot)
        {
            rot = DataModel.Common.GetField.GetComponentRotation(p);
        }

        /// <summary>
        /// Pick-and-place formats recognised from the first line of the file; ppUnknown is the
        /// default when no known header matches.
        /// </summary>
        private enum TPickAndPlaceVersion
        {
            ppUnknown = 0,
            ppAD16andEarlier = 1,
            ppAD16andEarlier_csv = 2,
            ppAD17Up = 3
        }

        /// <summary>
        /// Classifies the file by its first line: an exact title line gives ppAD17Up, a line
        /// starting with Designator gives ppAD16andEarlier, and a quoted "Designator", heading in a
        /// file with a .csv extension (any case) gives the csv variant. An empty file makes line
        /// null and StartsWith throws, which PlaceFromFile catches.
        /// </summary>
        private static bool GetPickAndPlaceFileVersion(string aFileName, ref TPickAndPlaceVersion version)
        {
            string line = null;
            version = TPickAndPlaceVersion.ppUnknown;
            bool result;
            using (StreamReader sr = new StreamReader(aFileName))
            {
                line = sr.ReadLine();
                if (string.Equals(line, "Melnotro Designer Pick and Place Locations"))
                {
                    result = true;// AD17Up Format
                    version = TPickAndPlaceVersion.ppAD17Up;
                }
                else if (line.StartsWith("Designator"))
                {
                    result = true;// AD16 or earlier format
                    version = TPickAndPlaceVersion.ppAD16andEarlier;
                }
                else if (line.StartsWith("\"Designator\",") && string.Equals(System.IO.Path.GetExtension(aFileName), ".csv", StringComparison.OrdinalIgnoreCase))
                {
                    result = true; // AD16 or earlier format - csv
                    version = TPickAndPlaceVersion.ppAD16andEarlier_csv;
                }
                else
                {
                    // Unrecognised headers still return true; the caller tells them apart through
                    // version, which stays ppUnknown.
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Reader state for ReadToken: s receives the token just read, sr is the stream being read,
        /// and isCsv makes commas separators and enables double-quoted fields.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct TokenReaderState
        {
            public string s;
            public System.IO.StreamReader sr;
            public bool isCsv;
        }

        /// <summary>
        /// Reads one token from the current line without consuming the line end. It skips spaces
        /// and tabs (and commas in CSV mode), then reads until the next separator. In CSV mode a
        /// leading double quote starts a quoted field, which can hold separators and ends at the
        /// next quote. Example on ` , "R1 A",10`: s = `R1 A`, and the stream is left at `,10`.
        /// </summary>
        private static void ReadToken(ref TokenReaderState a)
        {
            a.s = "";
            {
                // Peek lets the method stop in front of CR or LF, so the line end stays in the
                // stream and later calls return empty tokens until the caller moves past it.
                while (!a.sr.EndOfStream)
                {
                    var raw = a.sr.Peek();
                    if (raw == '\r' || raw == '\n') break;
                    var c = (char)raw;
                    bool isSep = (c == ' ' || c == '\t');
                    if (a.isCsv && c == ',') isSep = true;
                    if (!isSep) break;
                    // consume separator
                    a.sr.Read();
                }
                bool wasDQuoteLocal = false;
                if (a.isCsv && !a.sr.EndOfStream)
                {
                    var raw = a.sr.Peek();
                    if (raw != '\r' && raw != '\n' && raw == '"')
                    {
                        wasDQuoteLocal = true;
                        a.sr.Read(); // consume the quote
                    }
                }
                while (!a.sr.EndOfStream)
                {
                    var raw = a.sr.Peek();
                    if (raw == '\r' || raw == '\n') break;
                    var c = (char)raw;
                    bool isSep = (c == ' ' || c == '\t');
                    if (a.isCsv && c == ',') isSep = true;
                    // Inside quotes, separators are kept as part of the token; only the closing
                    // quote or the line end stops it.
                    if (!wasDQuoteLocal && isSep) break;

                    if (wasDQuoteLocal && c == '"')
                    {
                        a.sr.Read(); // consume the closing quote
                        break;
                    }

                    a.s += (char)a.sr.Read();
                }
            }
        }

        /// <summary>
        /// Takes the next word from s and shortens s to what follows it. Leading spaces and tabs
        /// are skipped. A token that opens with ' or " ends at the same quote character; otherwise
        /// it ends at a space or tab. Example: s = `"Center-X(mm)" Layer` returns Center-X(mm) and
        /// leaves s = ` Layer`.
        /// </summary>
        internal static string ReadString(ref string s, ref bool isEmptyStrOut)
        {
            // TrimLeft.
            isEmptyStrOut = false;
            char squote = (char)34;
            int startCounter = 0;
            while (startCounter < s.Length && (s[startCounter] == ' ' || s[startCounter] == '\t'))
                startCounter++;
            if (startCounter > 0) s = s.Substring(startCounter);

            int counter = 0;
            bool bWasDQuote = false;
            if (s.Length > 0)
            {
                // Either quote character is accepted, and squote records which one must close the
                // token.
                if (s[0] == '\'' || s[0] == '"')
                {
                    bWasDQuote = true;
                    squote = s[0];
                    counter++;
                }
            }

            var sb = new StringBuilder();
            for (; counter < s.Length; counter++)
            {
                char c = s[counter];
                if (!bWasDQuote)
                {
                    if (c == ' ' || c == '\t') break;
                }
                else
                {
                    if (c == squote)
                    {
                        counter++;
                        // isEmptyStrOut is true only for an empty quoted token such as "", so the
                        // caller can tell an empty column heading from the end of the line, where
                        // an empty string is returned as well.
                        isEmptyStrOut = sb.Length == 0;
                        break;
                    }
                }
                sb.Append(c);
            }

            var ss = sb.ToString();

            // counter is past the closing quote, or at the space that ended an unquoted word, so
            // the remainder starts there; when nothing is left, s becomes empty.
            if (counter < s.Length)
            {
                s = s.Substring(counter, s.Length - counter);
            }
            else
                s = string.Empty;

            return ss;
        }

        /// <summary>
        /// Holds the stream that ReadTableFormat reads the header from.
        /// </summary>
        [StructLayout(LayoutKind.Auto)]
        private struct TableReaderState
        {
            public System.IO.StreamReader sr;
        }

        /// <summary>
        /// Reads the report header: it finds the units line, then locates the column positions of
        /// the six required headings. The header row is taken two lines after the units line, since
        /// the line right after it is read and dropped. It returns true only when units were found
        /// and all six columns exist; otherwise errorMsg1 lists each problem on its own CR-prefixed
        /// line.
        /// </summary>
        private static bool ReadTableFormat(ref string unitString1, ref int desIndex1, ref int xIndex1, ref int yIndex1, ref int lIndex1, ref int rIndex1, ref int cIndex1, ref int colCount1, ref string errorMsg1, ref TableReaderState a)
        {
            {
                string lRawTextLine = null;
                string lString;
                int columnCounter;
                bool lEmptyString = false;
                bool result = false;
                unitString1 = "";
                desIndex1 = -1;
                xIndex1 = -1;
                yIndex1 = -1;
                lIndex1 = -1;
                rIndex1 = -1;
                cIndex1 = -1;
                colCount1 = 0;
                errorMsg1 = "";

                // Lines before the units line are skipped; if none is found the stream ends and
                // the units check below fails.
                while (!a.sr.EndOfStream)
                {
                    lRawTextLine = a.sr.ReadLine();
                    if (lRawTextLine.StartsWith("Units used: "))
                    {
                        lRawTextLine = lRawTextLine.Substring("Units used: ".Length);
                        unitString1 = lRawTextLine;
                        // The line right after the units line is consumed here and not examined.
                        lRawTextLine = a.sr.ReadLine();
                        break;
                    }

                }

                if (string.IsNullOrEmpty(unitString1))
                {
                    errorMsg1 = "\rUnits not found in header.";
                    return result;
                }

                if (a.sr.EndOfStream)
                {
                    errorMsg1 = "\rNo data in file.";
                    return result;
                }

                // Example header `Designator Comment Layer Center-X(mm) Center-Y(mm) Rotation`
                // gives desIndex 0, cIndex 1, lIndex 2, xIndex 3, yIndex 4, rIndex 5 and colCount
                // 6.
                lRawTextLine = a.sr.ReadLine();
                lString = ReadString(ref lRawTextLine, ref lEmptyString);
                columnCounter = 0;

                // The loop goes on past empty quoted headings so that later columns still get the
                // right index, and stops at the first truly empty read, the end of the line.
                while (!string.IsNullOrEmpty(lString) | lEmptyString)
                {
                    if (desIndex1 < 0)
                    {
                        if (string.Equals("Designator", lString))
                        {
                            desIndex1 = columnCounter;
                        }
                    }
                    if (xIndex1 < 0)
                    {
                        // The Center-X and Center-Y headings are matched by prefix so that a unit
                        // suffix on the heading is accepted; the other headings must match
                        // exactly. In every case the first matching column wins.
                        if (lString.StartsWith("Center-X"))
                        {
                            xIndex1 = columnCounter;
                        }
                    }
                    if (yIndex1 < 0)
                    {
                        if (lString.StartsWith("Center-Y"))
                        {
                            yIndex1 = columnCounter;
                        }
                    }
                    if (lIndex1 < 0)
                    {
                        if (string.Equals("Layer", lString))
                        {
                            lIndex1 = columnCounter;
                        }
                    }
                    if (rIndex1 < 0)
                    {
                        if (string.Equals("Rotation", lString))
                        {
                            rIndex1 = columnCounter;
                        }
                    }
                    if (cIndex1 < 0)
                    {
                        if (string.Equals("Comment", lString))
                        {
                            cIndex1 = columnCounter;
                        }
                    }
                    lString = ReadString(ref lRawTextLine, ref lEmptyString);
                    columnCounter++;
                }
                colCount1 = columnCounter;

                // Every missing column adds its own message, so the user sees all gaps at once
                // instead of only the first.
                if (desIndex1 < 0) errorMsg1 = errorMsg1 + "\rDesignator column data not found.";
                if (xIndex1 < 0) errorMsg1 = errorMsg1 + "\rCenter-X column data not found.";
                if (yIndex1 < 0) errorMsg1 = errorMsg1 + "\rCenter-Y column data not found.";
                if (lIndex1 < 0) errorMsg1 = errorMsg1 + "\rLayer column data not found.";
                if (rIndex1 < 0) errorMsg1 = errorMsg1 + "\rRotation column data not found.";
                if (cIndex1 < 0) errorMsg1 = errorMsg1 + "\rComment column data not found.";

                // Success is defined as no error text having been accumulated.
                result = string.IsNullOrEmpty(errorMsg1);

                return result;
            }
        }

        /// <summary>
        /// Turns decimal commas into points, e.g. "1,27" becomes "1.27".
        /// </summary>
        internal static string ReplaceCommaWithPoint(string s1)
        {
            return s1.Replace(',', '.');
        }

        /// <summary>
        /// Appends the unit only if the value does not already end with it: "12.5" with "mm" gives
        /// "12.5mm", and "12.5mm" is returned unchanged.
        /// </summary>
        internal static string EnsureIsUnit(string s1, string unitString1)
        {
            string result = s1;
            if (!s1.EndsWith(unitString1))
            {
                result = result + unitString1;
            }
            return result;
        }

        private class TAutoPlacCallHelper
        {
            /// <summary>
            /// Callback for a pad iteration: it casts the object to Pad and widens the shared
            /// cminX/cmaxX/cminY/cmaxY bounds to include the pad's position, so after a full pass
            /// they hold the extent of the pad centres visited.
            /// </summary>
            public static void SetMaxMin(Melnotro.Pcb.DataModel.Wrappers.ContainedObject p)
            {
                Pad localPad = (Pad)p;
                if (DataModel.Common.GetField.GetPadX(localPad) < cminX)
                {
                    cminX = DataModel.Common.GetField.GetPadX(localPad);
                }
                if (DataModel.Common.GetField.GetPadX(localPad) > cmaxX)
                {
                    cmaxX = DataModel.Common.GetField.GetPadX(localPad);
                }
                if (DataModel.Common.GetField.GetPadY(localPad) < cminY)
                {
                    cminY = DataModel.Common.GetField.GetPadY(localPad);
                }
                if (DataModel.Common.GetField.GetPadY(localPad) > cmaxY)
                {
                    cmaxY = DataModel.Common.GetField.GetPadY(localPad);
                }
            }
        }
    }
}
