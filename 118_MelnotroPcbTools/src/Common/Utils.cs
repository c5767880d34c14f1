/*
 * Bridges the managed PCB wrappers and the interface-based board API, and adds a few geometry and
 * sorting routines. Room lookups turn managed primitive lists into interface list adapters, let
 * the board fill them, and convert the results back into the same lists. Layer traversal wraps a
 * delegate in a COM-visible callback object that the board calls for each layer. The contour
 * routines measure distances and closest points along a contour's vertex list, GridUp rounds
 * integers onto a grid, and the union helpers translate union type enums and cancel warehouse
 * registration of union members. The class itself holds no static state.
 */
using Melnotro.Pcb.Common;
using Melnotro.Pcb.DataModel.Common;
using Melnotro.Pcb.DataModel.Wrappers;
using Basic;
using PCBInterfaces;
using RT_InterfaceListAdapter;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using WrappersUtils = Melnotro.Pcb.DataModel.Wrappers.Common.Utils;

namespace Melnotro.Pcb.Tools.Common {

    internal static class Utils {

        /// <summary>
        /// Adapts a LayerObjectProc delegate to IPCB_LayerProcessInterface. It is ComVisible with
        /// ClassInterfaceType.None, so COM clients reach it only through that interface, and it
        /// derives from MarshalByRefObject.
        /// </summary>
        [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
        public sealed class DelegatedPCBLayerProcessCallback : MarshalByRefObject, IPCB_LayerProcessInterface {
            /// <summary>
            /// Delegate that each ProcessLayer call is forwarded to; it may be null.
            /// </summary>
            private LayerObjectProc m_processProc;
            public DelegatedPCBLayerProcessCallback(LayerObjectProc layerObjectProc) {
                m_processProc = layerObjectProc;
            }

            public void ProcessLayer(IPCB_LayerObject layerObjectIntf) {
                // With a null delegate the call does nothing, so a callback built with null
                // ignores every layer it is given.
                m_processProc?.Invoke(layerObjectIntf);
            }
        }

        /// <summary>
        /// Receives one layer object per call. Both the callback class and
        /// ProcessLayersInDisplayOrder use this signature.
        /// </summary>
        public delegate void LayerObjectProc(IPCB_LayerObject layerObject);

        #region Room
        /// <summary>
        /// The four lists serve as both input and output. Each non-null list is converted and
        /// handed to the board, then cleared and refilled with whatever the board leaves in the
        /// matching adapter. A null list sends an empty adapter and gets nothing back. The board
        /// and room arguments are required and throw ArgumentNullException when null.
        /// </summary>
        public static void FindRoomObjects(bool selectedPrimsOnly, bool fullEnclosedOnly, Board board, ConfinementConstraint room,
            List<Primitive> listOfComponents, List<Primitive> listOfNets, List<Primitive> listOfPrimitives, List<Primitive> listOfUnconnectedPrims = null,
            bool allTouchingPrims = false, bool excludeNoNetObjs = true) {
            if (board == null) { throw new ArgumentNullException(nameof(board)); }
            if (room == null) { throw new ArgumentNullException(nameof(room)); }

            // Either conversion can come back null, and either case throws ArgumentNullException
            // before any adapter is created.
            IPCB_Board2 iBoard = WrappersUtils.GetIPCBBoard(board);
            if (iBoard == null) { throw new ArgumentNullException(nameof(iBoard)); }

            IPCB_ConfinementConstraint iRoom = WrappersUtils.ConvertManagedObjectToIPCB<IPCB_ConfinementConstraint>(room);
            if (iRoom == null) { throw new ArgumentNullException(nameof(iRoom)); }

            // There is one adapter per list, the unconnected one included, so the board call
            // always gets four list interfaces even when the caller passed null.
            IInterfaceListAdapter iListOfComponents = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            IInterfaceListAdapter iListOfNets = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            IInterfaceListAdapter iListOfPrimitives = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();
            IInterfaceListAdapter iListOfUnconnectedPrims = Basic.DotNetHelpers.Factory.CreateInterfaceListAdapter();

            // Clearing first means the adapter never keeps old entries. Capacity is reserved for
            // the whole source, but primitives whose conversion yields null are left out, so the
            // adapter can hold fewer items than the source.
            void FillAdapter(IInterfaceListAdapter adapter, List<Primitive> source) {
                adapter.Clear();
                if (source == null) {
                    return;
                }

                adapter.SetCapacity(source.Count);
                foreach (Primitive prim in source) {
                    var p = WrappersUtils.ConvertPrimitive(prim);
                    if (p != null) {
                        adapter.Add(p);
                    }
                }
            }

            FillAdapter(iListOfComponents, listOfComponents);
            FillAdapter(iListOfNets, listOfNets);
            FillAdapter(iListOfPrimitives, listOfPrimitives);
            FillAdapter(iListOfUnconnectedPrims, listOfUnconnectedPrims);

            // Runs the board's own room search on the adapters' list interfaces. Whatever the
            // search leaves in each adapter is what the refill below copies back.
            iBoard.FindRoomObjects(selectedPrimsOnly, fullEnclosedOnly, iRoom,
                iListOfComponents.AsInterfaceList(), iListOfNets.AsInterfaceList(), iListOfPrimitives.AsInterfaceList(), iListOfUnconnectedPrims.AsInterfaceList(),
                allTouchingPrims, excludeNoNetObjs);

            // Each call replaces the matching caller list's contents with the board's result for
            // that list.
            PopulateList(listOfComponents, iListOfComponents);
            PopulateList(listOfNets, iListOfNets);
            PopulateList(listOfPrimitives, iListOfPrimitives);
            PopulateList(listOfUnconnectedPrims, iListOfUnconnectedPrims);
        }

        /// <summary>
        /// A null target is skipped without reading the adapter. Otherwise the list is emptied and
        /// sized to the adapter count. Only entries that are IPCB_Primitive are converted and
        /// added, so other entries are dropped and the list can end up shorter than that count.
        /// </summary>
        public static void PopulateList(List<Primitive> target, IInterfaceListAdapter adapter) {
            if (target == null) {
                return;
            }
            target.Clear();
            int count = adapter.GetCount();
            target.Capacity = count;

            for (int index = 0; index < count; index++) {
                if (adapter.Get(index) is IPCB_Primitive iprim) {
                    Primitive prim = Melnotro.Pcb.DataModel.Common.Utils.ConvertPrimitive<Primitive>(iprim);
                    target?.Add(prim);
                }
            }
        }
        #endregion

        #region Layers
        /// <summary>
        /// Wraps proc in a DelegatedPCBLayerProcessCallback and hands it to the board, whose
        /// display-order pass calls ProcessLayer on it. A null proc gives a pass that does nothing
        /// for each layer.
        /// </summary>
        public static void ProcessLayersInDisplayOrder(IPCB_Board2 board, LayerObjectProc proc) {
            DelegatedPCBLayerProcessCallback delegatedPCBLayerProcessCallback = new DelegatedPCBLayerProcessCallback(proc);
            board.ProcessLayersInDisplayOrder(delegatedPCBLayerProcessCallback);
        }
        #endregion

        #region Extents and Bounding Rectangle
        /// <summary>
        /// A null shape returns false with a default rectangle. Otherwise the result and the
        /// rectangle both come from the data-model shape's TryGetBoundingRectangle.
        /// </summary>
        public static bool BoundingRectanglePolyshape(PolygonalShape polyShape, out TCoordRect boundRect) {
            // The out parameter must be set on every path, the early return included.
            boundRect = new TCoordRect();
            if (polyShape == null) {
                return false;
            }

            PCBDataModel.Interfaces.PolygonalShape.IPCBDM_PolygonalShape pcbdmPolyshape = polyShape.DMPolygonalShape;
            bool result = pcbdmPolyshape.TryGetBoundingRectangle(out boundRect);
            // The data-model shape is a COM object. Its reference is released only after the bool
            // and the rectangle struct have been read out of it.
            Marshal.ReleaseComObject(pcbdmPolyshape);
            return result;
        }
        #endregion

        #region Union
        /// <summary>
        /// Maps the eight smart union object types that have a direct union type ID. Any other
        /// value becomes eUnionType_None instead of throwing.
        /// </summary>
        public static TUnionTypeID SmartUnionObjectTypeToUnionTypeId(TSmartUnionObjectType smartUnionObjectType) {
            switch (smartUnionObjectType) {
                case TSmartUnionObjectType.sphUnionObjectType_Arc:
                    return TUnionTypeID.eUnionType_Arc;
                case TSmartUnionObjectType.sphUnionObjectType_Via:
                    return TUnionTypeID.eUnionType_Via;
                case TSmartUnionObjectType.sphUnionObjectType_Track:
                    return TUnionTypeID.eUnionType_Track;
                case TSmartUnionObjectType.sphUnionObjectType_Text:
                    return TUnionTypeID.eUnionType_Text;
                case TSmartUnionObjectType.sphUnionObjectType_Fill:
                    return TUnionTypeID.eUnionType_Fill;
                case TSmartUnionObjectType.sphUnionObjectType_Pad:
                    return TUnionTypeID.eUnionType_Pad;
                case TSmartUnionObjectType.sphUnionObjectType_Region:
                    return TUnionTypeID.eUnionType_Region;
                case TSmartUnionObjectType.sphUnionObjectType_StrokeShape:
                    return TUnionTypeID.eUnionType_StrokeShape;
                default:
                    return TUnionTypeID.eUnionType_None;
            }
        }

        /// <summary>
        /// Cancels warehouse registration for every object in the trivial union at unionIndex. When
        /// removeSmartUnion is true, it also cancels the smart union object at that index, if one
        /// exists and is in the board. Nothing happens while the board is being destroyed.
        /// </summary>
        public static void PerformRemoveUnionByIndex(Board board, int unionIndex, bool removeSmartUnion) {
            if (board.IsDestroying) {
                return;
            }

            // The trivial union manager fills this container, which is then read by position.
            ListContainer trivialUnionObjects = new ListContainer();
            board.TrivialUnionManager.GetAllObjectsInUnion(unionIndex, trivialUnionObjects);
            int trivialCount = trivialUnionObjects.Count();
            for (int trivialIndex = 0; trivialIndex < trivialCount; trivialIndex++) {
                Primitive trivialObj = trivialUnionObjects.At(trivialIndex) as Primitive;
                board.CancelPrimaryWarehouseRegistration(trivialObj);
            }
            if (removeSmartUnion) {
                SmartUnionObject suo = board.UnionManager.GetSmartUnionByIndex(unionIndex);
                if (suo != null && suo.InBoard()) {
                    board.CancelPrimaryWarehouseRegistration(suo);
                }
            }
        }
        #endregion


        #region Primitive Distance
        /// <summary>
        /// Returns true if the contour has more than two vertices and the first 
        /// and last vertices are (within a fuzz factor) the same
        /// </summary>
        /// <param name="contour"></param>
        /// <returns></returns>
        public static bool IsClosedContour(this PolygonClipper_intf.IContour contour) {
            int size = contour.Count();
            // A contour of two or fewer vertices is never treated as closed, whatever its end
            // points are.
            if (size <= 2) {
                return false;
            }

            // The allowed gap is a distance of 1.0 in contour units. For vertices
            // (0,0),(10,0),(10,10),(0,0.5) the ends are 0.5 apart, so the contour counts as
            // closed.
            return RT_Geometry.Distance(contour.GetVertex(0).x, contour.GetVertex(0).y,
                contour.GetVertex(size - 1).x, contour.GetVertex(size - 1).y) <= 1.0;
        }

        /// <summary>
        /// The shortest distance between a polygon contour and a point
        /// </summary>
        /// <param name="contour"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static double DistanceTo(this PolygonClipper_intf.IContour contour, double x, double y) {
            // When the last vertex repeats the first, it is dropped so that the wrap-around below
            // does not add a zero-length closing segment.
            int size = contour.Count();
            if (contour.IsClosedContour()) {
                --size;
            }

            double minDist = double.MaxValue;
            for (int i = 0; i < size; ++i) {
                RT_Geometry.TPoint2D v1 = contour.GetVertex(i);
                // The modulo joins the last vertex back to vertex 0, so open contours are measured
                // as if they were closed. A closed square stored as five vertices gives size 4 and
                // segments 0-1, 1-2, 2-3 and 3-0.
                RT_Geometry.TPoint2D v2 = contour.GetVertex((i + 1) % size);
                minDist = Math.Min(minDist, RT_Geometry.MinimumDistanceFromPointToSegment(x, y, v1.x, v1.y, v2.x, v2.y));
                // Stops early once the point lies on the contour, since no later segment can be
                // closer.
                if (minDist <= double.Epsilon) {
                    break;
                }
            }

            // An empty contour skips the loop and returns double.MaxValue.
            return minDist;
        }

        /// <summary>
        /// Return a point on contour that is closest to the given position.
        /// </summary>
        /// <param name="contour">Contour to find point on.</param>
        /// <param name="fromX">Position to measure distance from.</param>
        /// <param name="fromY">Position to measure distance from.</param>
        /// <param name="segmentIndex">Index of segment on which closest point lies.</param>
        /// <param name="lengthFromBeginning">Length from the start of contour to the returned closest point.</param>
        /// <returns></returns>
        public static RT_Geometry.TPoint2D FindClosestPointOnContour(PolygonClipper_intf.IContour contour,
            double fromX, double fromY, out int segmentIndex, out double lengthFromBeginning) {
            // These defaults are returned when the contour has fewer than two vertices: the origin
            // point, segment index -1 and length 0.
            segmentIndex = -1;
            lengthFromBeginning = 0.0;
            double segmentLength = 0;
            double minDist = double.MaxValue;
            RT_Geometry.TPoint2D closestPoint = new RT_Geometry.TPoint2D() { x = 0.0, y = 0.0 };
            // iterate over points on contour and check distance to the from point, store index of closest point
            int numPoints = contour.Count();
            // Segments run from vertex i-1 to vertex i with no wrap-around, so the contour is
            // walked as an open path even when it is closed.
            for (int i = 1; i < numPoints; i++) {
#pragma warning disable SA1123 // Do not place regions within elements
                #region Calculate minimum distance to the from point
#pragma warning restore SA1123 // Do not place regions within elements
                RT_Geometry.TPoint2D p1 = contour.GetVertex(i - 1);
                RT_Geometry.TPoint2D p2 = contour.GetVertex(i);
                double currDist = RT_Geometry.MinimumDistanceFromPointToSegment(fromX, fromY, p1.x, p1.y, p2.x, p2.y);
                // Strict less-than keeps the earliest segment on ties. For vertices
                // (0,0),(10,0),(10,10) and point (12,4), segment 0 is about 4.47 away and segment
                // 1 is 2 away at (10,4). So segmentIndex is 1 and lengthFromBeginning is 10 + 4 =
                // 14.
                if (currDist < minDist) {
                    closestPoint = RT_Geometry.ClosestPointOnSegmentFromPoint(p1.x, p1.y, p2.x, p2.y, fromX, fromY);
                    lengthFromBeginning = segmentLength + RT_Geometry.Distance(p1, closestPoint);
                    segmentIndex = i - 1;
                    minDist = currDist;
                }
#pragma warning restore SA1123 // Do not place regions within elements
                #endregion
                // Running length of all full segments walked so far; a closer point found on the
                // next segment adds its partial length to this.
                segmentLength += RT_Geometry.Distance(p1, p2);
            }
            return closestPoint;
        }
        #endregion

        /// <summary>
        /// Rounds val toward positive infinity to a multiple of grid. C# remainder takes the sign
        /// of val, so both branches give the ceiling. With grid 5, val 7 gives r 2 and 10, while
        /// val -7 gives r -2 and -5. A zero grid or an exact multiple returns val unchanged.
        /// </summary>
        public static int GridUp(int val, int grid) {
            if (grid == 0) {
                return val;
            }
            int r = val % grid;
            if (r == 0) {
                return val;
            }
            if (val > 0) {
                return val + grid - r;
            }
            else {
                return val - r;
            }
        }

        /// <summary>
        /// The board's components in reading order: from the top row down, left to right within a
        /// row (by their origins).
        /// </summary>
        public static List<Comp> GetSpatialSortedComponents(Board board) {
            var components = new List<Comp>();
            // Only entries that are Comp are kept; any other object the board passes in is
            // skipped.
            board.ProcessAllComponents(p => {
                if (p is Comp comp) {
                    components.Add(comp);
                }
            });
            // Sorts by the Y key descending, then by the X key ascending. A row is only components
            // with identical Y values, so (50,100), (0,100), (20,99) sort to (0,100), (50,100),
            // (20,99).
            return components.OrderByDescending(GetField.GetComponentY).ThenBy(GetField.GetComponentX).ToList();
        }

    }
}
