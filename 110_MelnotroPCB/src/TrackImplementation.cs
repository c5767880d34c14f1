/*
 * Wraps a data-model track so that its two endpoints, width and flags read and write straight
 * through to a lazily cached track interface. Rotate, mirror and move change each endpoint in turn
 * and then recompute sizes. EndModify reorders the endpoints before the base runs, so that x1 <=
 * x2, and y1 <= y2 when the x values are equal. Descriptor and detail strings, hit tests, grid
 * checks and length calculations all read the same properties. Both touching-primitive queries
 * share one spatial search over the bounding rectangle and differ only in their filter.
 */
using System;
using Melnotro.Edp.Interfaces;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.BaseGeometry;

namespace Melnotro.Pcb
{
    public class TrackImplementation :
        Melnotro.Pcb.DataModel.Primitives.KeepoutPrimitiveImplementation
    {
        /// <summary>
        /// Holds DMPrimitive cast to the track interface. GetProperty_DMTrack fills it on first
        /// use, and RemoveCachedDMPointers sets it back to null so that the next access casts the
        /// current primitive again.
        /// </summary>
        private PCBDataModel.Interfaces.Track.IPCBDM_Track FDMTrack;

        private bool GetProperty_UseForStub()
        {
            return DMTrack.GetProperty_UseForStub();
        }

        private void SetProperty_UseForStub(bool aValue)
        {
            DMTrack.SetProperty_UseForStub(aValue);
        }

        private int GetProperty_X1()
        {
            return DMTrack.GetProperty_X1();
        }

        private void SetProperty_X1(int aValue)
        {
            DMTrack.SetProperty_X1(aValue);
        }

        private int GetProperty_Y1()
        {
            return DMTrack.GetProperty_Y1();
        }

        private void SetProperty_Y1(int aValue)
        {
            DMTrack.SetProperty_Y1(aValue);
        }

        private int GetProperty_X2()
        {
            return DMTrack.GetProperty_X2();
        }

        private void SetProperty_X2(int aValue)
        {
            DMTrack.SetProperty_X2(aValue);
        }

        private int GetProperty_Y2()
        {
            return DMTrack.GetProperty_Y2();
        }

        private void SetProperty_Y2(int aValue)
        {
            DMTrack.SetProperty_Y2(aValue);
        }

        /// <summary>
        /// The data model stores width as Int32. The getter casts it to TPCBCoord and the setter
        /// casts it back, so both directions use the same integer value.
        /// </summary>
        private PCBCoord.TPCBCoord GetProperty_Width()
        {
            return (PCBCoord.TPCBCoord)DMTrack.GetProperty_Width();
        }

        private void SetProperty_Width(PCBCoord.TPCBCoord aValue)
        {
            DMTrack.SetProperty_Width((Int32)aValue);
        }

        private bool GetProperty_SubnetJumper()
        {
            return DMTrack.GetProperty_SubnetJumper();
        }

        private void SetProperty_SubnetJumper(bool aValue)
        {
            DMTrack.SetProperty_SubnetJumper(aValue);
        }

        /// <summary>
        /// The explicit cast throws if DMPrimitive does not implement the track interface. If
        /// DMPrimitive is null, the cache stays null and the cast is tried again on the next
        /// access.
        /// </summary>
        private PCBDataModel.Interfaces.Track.IPCBDM_Track GetProperty_DMTrack()
        {
            if (FDMTrack == null)
                FDMTrack = (PCBDataModel.Interfaces.Track.IPCBDM_Track)DMPrimitive;

            return FDMTrack;
        }

        public PCBDataModel.Interfaces.Track.IPCBDM_Track DMTrack
            => GetProperty_DMTrack();
        /// <summary>
        /// None of these properties keeps a local copy, so every read and write goes through
        /// DMTrack to the data model.
        /// </summary>
        public Int32 x1 { get => GetProperty_X1(); set => SetProperty_X1(value); }
        public Int32 x2 { get => GetProperty_X2(); set => SetProperty_X2(value); }
        public Int32 y1 { get => GetProperty_Y1(); set => SetProperty_Y1(value); }
        public Int32 y2 { get => GetProperty_Y2(); set => SetProperty_Y2(value); }
        public Boolean UseForStub { get => GetProperty_UseForStub(); set => SetProperty_UseForStub(value); }
        public PCBCoord.TPCBCoord Width { get => GetProperty_Width(); set => SetProperty_Width(value); }
        public Boolean SubnetJumper { get => GetProperty_SubnetJumper(); set => SetProperty_SubnetJumper(value); }
        /// <summary>
        /// With a positive WidthFactor of 2, the suffix is " = 2.0X  Minimum Width" (F1 gives one
        /// decimal), which yields "Route Guide: (Width:&lt;w&gt; = 2.0X  Minimum Width)". With no
        /// route-guide data or a factor of zero or less, the suffix stays empty and only the width
        /// appears.
        /// </summary>
        private string GetRouteGuideDetailString()
        {
            string result = string.Empty;

            if ((OwnerBoard.RouteGuideData != null) &&
                (OwnerBoard.RouteGuideData.WidthFactor > 0))
            {
                result = $" = {OwnerBoard.RouteGuideData.WidthFactor:F1}X  Minimum Width";
            }

            result = "Route Guide: "
                     + "(Width:" + Melnotro.Pcb.Common.Utility.CoordToUnitStr((Int32)this.Width, OwnerBoard.GetState_DisplayUnit()) + result
                     + ")";
            return result;
        }

        /// <summary>
        /// The cast depends on Data3D having been built by CreateData3D, which creates
        /// T3DTrackData.
        /// </summary>
        private DataModel.Wrappers.T3DTrackData GetProperty_TrackData3D()
        {
            return (DataModel.Wrappers.T3DTrackData)this.Data3D;
        }

        protected override void RemoveCachedDMPointers()
        {
            // The base clears its cached pointers first, and then the track cache is dropped so
            // that DMTrack casts the fresh primitive.
            base.RemoveCachedDMPointers();
            FDMTrack = null;
        }

        public override bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet aKeepoutRestrictionsSet)
        {
            // Only the track keepout kind counts for this primitive.
            return aKeepoutRestrictionsSet.ContainsValue(RT_PCB.TKeepoutObj.kKO_Track);
        }

        protected override PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive CreateDMPrimitive()
        {
            // Asks the data-model factory for a track-type primitive bound to this wrapper's
            // client data handler.
            return DataModel.Wrappers.EntryPoint.Instance.GetIPCBDMObjectFactory()
                .CreatePrimitive(
                    RT_PCB.TObjectId.eTrackObject,
                    PrimitiveWrapper.ClientDataHandler,
                    null);
        }

        protected override double GetState_PropagationDelay()
        {
            // A track with no board has no electrical context, so it reports zero delay. Otherwise
            // the board's calculator computes the delay.
            if (OwnerBoard == null)
                return 0;

            return OwnerBoard.ElectricalCalculator.GetSignalDelayForPrim(PrimitiveWrapper);
        }
        protected override DataModel.Wrappers.T3DData CreateData3D()
            => new DataModel.Wrappers.T3DTrackData(PrimitiveWrapper);

        protected override Int32 GetOperState_SubPolyIndex()
            => DMTrack.GetProperty_SubPolyIndex();

        protected override void SetOperState_SubPolyIndex(Int32 value)
            => DMTrack.SetProperty_SubPolyIndex(value);

        public override void InitAfterCreation()
        {
            base.InitAfterCreation();
            // Defaults are applied only after the object id has been set to track.
            ObjectID = RT_PCB.TObjectId.eTrackObject;
            SetState_Default();
        }

        public override RT_PCB.TCoordRectWrapper Get_BoundingRectangle()
        {
            RT_PCB.TCoordRectWrapper result = base.Get_BoundingRectangle();
            // A selected track grows its rectangle by Width / c10Units on every side. If that
            // quotient is 3, lx and ly drop by 3 and hx and hy rise by 3, so each dimension gains
            // 6. CollectTouching uses this rectangle, so its search area depends on selection.
            if (Selected)
            {
                result.lx -= (Int32)(Width / PCBCoord.Consts.c10Units);
                result.ly -= (Int32)(Width / PCBCoord.Consts.c10Units);
                result.hx += (Int32)(Width / PCBCoord.Consts.c10Units);
                result.hy += (Int32)(Width / PCBCoord.Consts.c10Units);
            }
            return result;
        }

        public override void SetState_RotateAroundXY(Int32 ax, Int32 ay, double rotationAngle)
        {
            // Properties cannot be passed by ref, so each endpoint is copied into locals, rotated
            // and written back. Sizes are recomputed after both ends have moved.
            Int32 x = x1;
            Int32 y = y1;
            RotateCoordsAroundXY(ref x, ref y, ax, ay, rotationAngle);
            x1 = x;
            y1 = y;
            x = x2;
            y = y2;
            RotateCoordsAroundXY(ref x, ref y, ax, ay, rotationAngle);
            x2 = x;
            y2 = y;
            SetState_XSizeYSize();
        }


        public override void SetState_Mirror(Int32 axis, RT_PCB.TMirrorOperation mirrorOperation)
        {
            // Uses the same copy, transform and write-back pattern as rotation, applied to each
            // endpoint, and then recomputes sizes.
            Int32 x = x1;
            Int32 y = y1;
            MirrorCoords(ref x, ref y, axis, mirrorOperation);
            x1 = x;
            y1 = y;
            x = x2;
            y = y2;
            MirrorCoords(ref x, ref y, axis, mirrorOperation);
            x2 = x;
            y2 = y;
            SetState_XSizeYSize();
        }

        /// <summary>
        /// Adds the surface-mount pads that touch the track to the container; true when there are any.
        /// </summary>
        public bool GetNeighbouringSMDPads(DataModel.Wrappers.Container aPrims)
            => CollectTouching(aPrims, p => p is DataModel.Wrappers.Pad pad && pad.IsSMDPad());

        /// <summary>
        /// Adds the other tracks that touch the track on its layer to the container; true when
        /// there are any.
        /// </summary>
        public bool GetTouchingTracks(DataModel.Wrappers.Container aPrims)
            => CollectTouching(aPrims, p => p is DataModel.Wrappers.Track && p.Layer == Layer);

        private bool CollectTouching(DataModel.Wrappers.Container aPrims, Func<DataModel.Wrappers.Primitive, bool> aFilter)
        {
            // Returns false without searching when there is no board or no container. Matches are
            // appended, and the container is never cleared.
            if (OwnerBoard == null || aPrims == null)
                return false;
            bool found = false;
            RT_PCB.TCoordRectWrapper bR = Get_BoundingRectangle();
            // The using block disposes the iterator even if the loop throws.
            using (var iter = new DataModel.Iterators.SpatialIterator(OwnerBoard))
            {
                iter.SetState_FilterArea(bR.lx, bR.ly, bR.hx, bR.hy);
                for (var curPrim = iter.First(); curPrim != null; curPrim = iter.Next())
                {
                    // The track itself is skipped. A candidate must pass the filter and lie at
                    // distance zero or less, meaning touching or overlapping, before it is
                    // inserted.
                    if (curPrim != PrimitiveWrapper && aFilter(curPrim) && DataModel.Common.PrimPrim.PrimPrimDistance(curPrim, PrimitiveWrapper) <= 0)
                    {
                        aPrims.Insert(curPrim);
                        found = true;
                    }
                }
            }
            return found;
        }

        public override RT_PCB.TChangeScope Import_FromUser_Execute(object aGraphicalInterface)
        {
            RT_PCB.IPCB_Board board;
            // The board and track interfaces are obtained from the wrappers, and the change scope
            // returned by the change-track dialog is passed back to the caller.
            DataModel.Common.PCBInterfaceSupport.ObjectSupports(OwnerBoard, out board);
            RT_PCB.IPCB_Track myTrack;
            DataModel.Common.PCBInterfaceSupport.ObjectSupports(PrimitiveWrapper, out myTrack);

            return Melnotro.Pcb.Common.UIManager.GetUIManager().RunChangeTrackDialog(board, myTrack);

        }
        public override Boolean IsRedundent()
        {
            // The track is redundant when it has zero length, meaning both endpoints coincide.
            return ((x1 == x2) && (y1 == y2));
        }

        public override Boolean FillCoordinateCollection(ref DataModel.Wrappers.Coordinates coordinates)
        {
            // Clears the collection and refills it with the two endpoints on the track's layer,
            // x1,y1 first. It always returns true.
            coordinates.Clear();
            coordinates.AddPoint(x1, y1, Layer);
            coordinates.AddPoint(x2, y2, Layer);
            return true;
        }

        public override Boolean GetState_StrictHitTest(int hitX, int hitY)
        {
            Boolean result = base.GetState_StrictHitTest(hitX, hitY);
            // Without a board, only the base hit test decides.
            if (OwnerBoard == null)
                return result;

            // An exact endpoint hit forces true even when the base test failed. For example, a hit
            // at exactly (x2, y2) returns true.
            if ((hitX == x1) && (hitY == y1))
            {
                result = true;
                return result;
            }

            if ((hitX == x2) && (hitY == y2))
            {
                result = true;
                return result;
            }

            return result;
        }

        public override String GetState_DescriptorString()
        {
            String result = "";
            // Without a board, this returns an empty string.
            if (OwnerBoard == null)
                return result;

            // A track that belongs to a polygon gets the prefix "Polygon ".
            if (vPolygon != null)
            { result = "Polygon "; }

            // Coordinates are shifted by the board origin and formatted in the display unit,
            // giving "Track (x1,y1)(x2,y2) on <layer name>".
            result = result + "Track ("
                     + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(OwnerBoard.GetState_DisplayUnit(), this.x1 - this.GetBoardOriginX())
                     + ","
                     + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(OwnerBoard.GetState_DisplayUnit(), this.y1 - this.GetBoardOriginY())
                     + ")("
                     + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(OwnerBoard.GetState_DisplayUnit(), this.x2 - this.GetBoardOriginX())
                     + ","
                     + Melnotro.Pcb.Common.Utility.CoordToSnapUnitString(OwnerBoard.GetState_DisplayUnit(), this.y2 - this.GetBoardOriginY())
                     + ") on "
                     + OwnerBoard.LayerObjects[this.Layer].Name;

            return result;
        }

        public override String GetState_DetailString()
        {
            String result = "";
            if (OwnerBoard == null)
                return result;
            // A layer whose N equals 32767 produces the route-guide text instead of track details.
            if (Layer.Value.N == 32767)
            {
                result = GetRouteGuideDetailString();
                return result;
            }

            String netstr = "";
            // The "Net: <id>" part is left out when the track has no net.
            if (vNet != null)
                netstr = "Net: " + vNet.GetState_Identifier();

            if (OwnerBoard == null)
                return result;
            // The length shown is GetRoundedLength, so it can differ from GetLength by up to half
            // a unit.
            result = "Track: " + "("
                     + netstr + " Width:" + Melnotro.Pcb.Common.Utility.CoordToUnitStr((Int32)this.Width, OwnerBoard.GetState_DisplayUnit())
                     + " Length:" + Melnotro.Pcb.Common.Utility.CoordToUnitStr(this.GetRoundedLength(), OwnerBoard.GetState_DisplayUnit())
                     + ")";

            return result;
        }
        //---------------------------------------------------------------------------
        //*         TTrack.MoveByXY
        //* Same as SetXY, except expects "defferential" coords
        //*
        //---------------------------------------------------------------------------
        public override void MoveByXY(Int32 ax, Int32 ay)
        {
            // Both endpoints shift by the same delta, which keeps the length and direction, and
            // then sizes are recomputed.
            x1 = x1 + ax;
            y1 = y1 + ay;
            x2 = x2 + ax;
            y2 = y2 + ay;
            SetState_XSizeYSize();
        }

        public override void FastMoveByXY(Int32 ax, Int32 ay)
        {
            // Shifts the endpoints like MoveByXY but skips SetState_XSizeYSize, so size state is
            // not updated here.
            x1 = x1 + ax;
            y1 = y1 + ay;
            x2 = x2 + ax;
            y2 = y2 + ay;
        }

        public override Boolean MaskIsDefinedOnLayer(RT_PCB.TV7_LayerWrapper aLayer)
        {
            // A false result from the base stands. A non-negative expansion leaves the base result
            // unchanged.
            Boolean result = base.MaskIsDefinedOnLayer(aLayer);
            if (result == false)
                return result;

            Int32 locSolderMaskExpansion = SolderMaskExpansion;
            if (locSolderMaskExpansion < 0)
            {
                // A negative expansion shrinks the mask, which then counts as defined only while
                // the shrink is below Width/2 + 1. With Width 10, an expansion of -5 gives 5 < 6,
                // which is true, and -6 gives 6 < 6, which is false.
                result = Math.Abs(locSolderMaskExpansion) < (Width / 2 + 1);
            }

            return result;
        }

        public RT_PCB.TCoordPointWrapper GetOneEnd()
        {
            // Builds a new point from x1,y1. Changing it does not move the track; assign it
            // through OneEnd or SetOneEnd instead.
            RT_PCB.TCoordPointWrapper result = new RT_PCB.TCoordPointWrapper();
            result.x = x1;
            result.y = y1;
            return result;
        }

        public RT_PCB.TCoordPointWrapper GetOtherEnd()
        {
            RT_PCB.TCoordPointWrapper result = new RT_PCB.TCoordPointWrapper();
            result.x = x2;
            result.y = y2;
            return result;
        }

        public void SetOneEnd(RT_PCB.TCoordPointWrapper oneEnd)
        {
            this.x1 = oneEnd.x;
            this.y1 = oneEnd.y;
        }

        public void SetOtherEnd(RT_PCB.TCoordPointWrapper otherEnd)
        {
            this.x2 = otherEnd.x;
            this.y2 = otherEnd.y;
        }

        public void SetEndpoints(RT_PCB.TCoordPointWrapper oneEnd, RT_PCB.TCoordPointWrapper otherEnd)
        {
            // Each of the four assignments is written to the data model separately.
            this.x1 = oneEnd.x; //set 1st coordinate
            this.y1 = oneEnd.y;
            this.x2 = otherEnd.x; //set2nd coordinate
            this.y2 = otherEnd.y;
        }

        public void ReverseEndpoints()
        {
            // Swapping both axes flips the track's direction while the set of endpoints stays the
            // same. SwapX or SwapY alone would change the geometry.
            this.SwapX();
            this.SwapY();
        }

        /// <summary>
        /// For each endpoint, the nearer of the upward and downward grid lines is chosen. The
        /// comparison is strict, so an endpoint exactly midway takes the downward line. The second
        /// endpoint is checked only if the first one passes.
        /// </summary>
        public bool TrackOnGrid()
        {
            bool result;
            RT_PCB.TCoordPointWrapper P;
            Int32 idx, idy, i, j, l;
            DataModel.Wrappers.Board board = OwnerBoard;
            P = new RT_PCB.TCoordPointWrapper();
            P.x = (x1 - board.OriginX);
            P.y = (y1 - board.OriginY);
            idx = DataModel.Common.xPcbProcs2.OnGridUpX(board,x1) + board.OriginX;
            i = DataModel.Common.xPcbProcs2.OnGridDownX(board,x1) + board.OriginX;
            if (Math.Abs(x1 - idx) < Math.Abs(x1 - i))
                j = idx;
            else
                j = i;
            
            idy = DataModel.Common.xPcbProcs2.OnGridUpY(board,y1) + board.OriginY;
            i = DataModel.Common.xPcbProcs2.OnGridDownY(board,y1) + board.OriginY;
            if (Math.Abs(y1 - idy) < Math.Abs(y1 - i))
                l = idy;
            else
                l = i;
            
            result = (RT_PCBProcs.CoordsEqual(j, P.x) && RT_PCBProcs.CoordsEqual(l, P.y));
            if (result)
            {
                P.x = (x2 - board.OriginX);
                P.y = (y2 - board.OriginY);
                idx = DataModel.Common.xPcbProcs2.OnGridUpX(board,x2) + board.OriginX;
                i = DataModel.Common.xPcbProcs2.OnGridDownX(board,x2) + board.OriginX;
                if (Math.Abs(x2 - idx) < Math.Abs(x2 - i))
                    j = idx;
                else
                    j = i;
                
                idy = DataModel.Common.xPcbProcs2.OnGridUpY(board,y2) + board.OriginY;
                i = DataModel.Common.xPcbProcs2.OnGridDownY(board,y2) + board.OriginY;
                if (Math.Abs(y2 - idy) < Math.Abs(y2 - i))
                    l = idy;
                else
                    l = i;
                
                result = (RT_PCBProcs.CoordsEqual(j, P.x) && RT_PCBProcs.CoordsEqual(l, P.y));
            }

            return result;
        }

        /// <summary>
        /// Copies the endpoints into the outputs ordered left to right, and bottom to top when the
        /// track is vertical. The track itself is not changed. (50,0)-(10,5) becomes (10,5)-(50,0)
        /// and returns true. (5,9)-(5,2) becomes (5,2)-(5,9) and returns true.
        /// </summary>
        public bool LeftToRightCoordinates(ref int tx1, ref int ty1, ref int tx2, ref int ty2)
        {
            bool result;
            tx1 = x1;
            ty1 = y1;
            tx2 = x2;
            ty2 = y2;
            result = false;
            if (tx1 > tx2)
            {
                Common.xPCBProcs.CoordSwap(ref tx1, ref tx2);
                Common.xPCBProcs.CoordSwap(ref ty1, ref ty2);
                result = true;
            }

            if ((tx1 == tx2) && (ty1 > ty2))
            {
                Common.xPCBProcs.CoordSwap(ref ty1, ref ty2);
                result = true;
            }

            return result;
        }

        public LineType CreatePCBLineSegment()
        {
            // Returns a snapshot of the endpoints, so later edits to the track do not update it.
            Melnotro.Pcb.Common.BaseGeometry.LineType result = new Melnotro.Pcb.Common.BaseGeometry.LineType();
            result.x1 = x1;
            result.y1 = y1;
            result.x2 = x2;
            result.y2 = y2;
            return result;
        }

        public double GetLength()
        {
            // With 3D data and a board, the route core measures the length through an adapter.
            // Otherwise the straight-line distance between the ends is used.
            if (IsData3DDefined() && OwnerBoard != null)
                return OwnerBoard.AdditionalRoutingInfo.RouteCore.GetLength(Melnotro.Pcb.DataModel.Common.Adapter_Base.TBaseAdapter.CreateAdapter(this.PrimitiveWrapper));
            else
                return LineDistance(OneEnd.x, OneEnd.y, OtherEnd.x, OtherEnd.y);
        }

        public int GetRoundedLength()
        {
            // Math.Round rounds midpoints to the nearest even number by default, so 2.5 becomes 2
            // and 3.5 becomes 4.
            return (int)Math.Round(GetLength());
        }


        public void SetLength(int value)
        {
            // The first endpoint is kept, and the second is placed along the existing direction at
            // the requested length.
            if (x1 != x2 || y1 != y2)
            {
                TVecD2Wrapper Vec = new TVecD2Wrapper(x1, y1);
                Vec = Vec + new TVecD2Wrapper(x2 - x1, y2 - y1).SetLen(value);
                x2 = (int)Math.Round(Vec.x);
                y2 = (int)Math.Round(Vec.y);
            }
            else
                x2 = x1 + value;
        }


        public void SwapX()
        {
            Int32 v;
            v = this.x1;
            this.x1 = this.x2;
            this.x2 = v;
        }

        public void SwapY()
        {
            Int32 v;
            v = this.y1;
            this.y1 = this.y2;
            this.y2 = v;

        }

        public override void EndModify(IntPtr eventData = default)
        {
            // Whole endpoints are swapped when x is out of order, and only y when the x values are
            // equal. For example, (8,1)-(2,7) becomes (2,7)-(8,1). This is the same rule as
            // LeftToRightCoordinates, applied to the track before the base ends the modify.
            if (this.x1 > this.x2)
            {
                this.SwapX();
                this.SwapY();
            }
            else if ((this.x1 == this.x2) && (this.y1 > this.y2))
                this.SwapY();

            base.EndModify(eventData);
        }

        // NOTE: Properties

        public RT_PCB.TCoordPointWrapper OneEnd { get => GetOneEnd(); set => SetOneEnd(value); }
        public RT_PCB.TCoordPointWrapper OtherEnd { get => GetOtherEnd(); set => SetOtherEnd(value); }
        public DataModel.Wrappers.T3DTrackData TrackData3D => GetProperty_TrackData3D();

        /// <summary>
        /// Passes the native wrapper to the base. The data-model track is not cast until DMTrack is
        /// first read.
        /// </summary>
        public TrackImplementation(Object nativeWrapper)
            : base(nativeWrapper)
        {
        }

        public TrackImplementation()
            : base()
        {
        }
    }
}
