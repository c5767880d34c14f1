/*
 * Edits and places polygons made of straight edges. A click on a four-vertex polygon near a corner
 * of its bounding rectangle resizes it through a corner command. A click near the midpoint of a
 * horizontal or vertical edge drags that segment. Any other click moves the whole polygon.
 * Placement forces horizontal-first 90-degree mode on the shared wirer manager. It then closes the
 * polygon with right-angle segments back to vertex 1, and cancels the result if the
 * self-intersection check fails. When base placement reports PLACED_WITH_ERRORS, the closing and
 * the check are deferred to a left-button-down callback.
 */
namespace Melnotro.Sch.Commands.Editors
{
    using System;
    using System.Drawing;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    using Temp.SCHInterfaces;
    using SCHInterfaces;
    using Melnotro.Sch.Base.Graphical;
    using Melnotro.Sch.Base.Utils;
    using Melnotro.Sch.DataModel.DataModel;
    using Melnotro.Sch.DataModel.EngineObjects.Iterator;
    using Melnotro.Sch.DataModel.EngineObjects.Utils;
    using Melnotro.Sch.Gui.Forms.Dialogs;
    using Melnotro.Sch.Gui.Forms.ObjectInspector.Wizards;
    using Melnotro.Sch.Gui.Forms.ObjectInspector.WizardsEx.GuiForWizards;
    using rt_basic;
    using Basic;
    using Rt_Schematic;
    using RunControl.SchDefine;

    /// <summary>
    /// Wrapper for editor operations of straight polygons (polygons with straight lines only).
    /// </summary>
    public class EditorStraightPolygon : EditorPolygon
    {
        /// <summary>
        /// Holds the line placement mode. PlaceAllPointsAsync sets it and AutoCloseStraightPolygon
        /// reads it to decide where the closing bend goes.
        /// </summary>
        private readonly IWirerManager wirerManager;

        //######################################################################################
        public EditorStraightPolygon(IWirerManager wirerManager) {
            this.wirerManager = wirerManager;
        }

        //######################################################################################
        private async Task<bool> EditCornerAsync(IPolygon polygon, ISCH_GraphicalViewInterface view, rt_basic.TLocation location,
          TCornerEditMode editMode) {
            // The physical cursor is moved to the given location before the corner command is
            // created and run.
            view.SetState_PhysicalCursorXY(location.X, location.Y);
            // The mode selects which corner command is used. An unrecognised mode yields a null
            // command, which is passed on to RunInteractiveProcessAsync unchanged.
            ICmd cmd = editMode switch
            {
                TCornerEditMode.EditBottomLeft => ProcessFactory.GetProcessGraphicallyEditSimplePolygonBottomLeftCornerCmd(view, polygon),
                TCornerEditMode.EditBottomRight => ProcessFactory.GetProcessGraphicallyEditSimplePolygonBottomRightCornerCmd(view, polygon),
                TCornerEditMode.EditTopLeft => ProcessFactory.GetProcessGraphicallyEditSimplePolygonTopLeftCornerCmd(view, polygon),
                TCornerEditMode.EditTopRight => ProcessFactory.GetProcessGraphicallyEditSimplePolygonTopRightCornerCmd(view, polygon),
                _ => null,
            };

            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        //######################################################################################
        protected override ICmd CreatePolygonPointEditor(ISCH_GraphicalViewInterface view, IPolygon polygon, int index) {
            // Dragging a single vertex uses the straight-polygon point command for the given
            // vertex index.
            return ProcessFactory.GetProcessGraphicallyEditStraightPolygonPointCmd(view, polygon, index);
        }

        //######################################################################################
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view, rt_basic.TLocation location) {
            // Any object that is not an IPolygon is left unedited and reported as false.
            if (graphicalObject is not IPolygon polygon)
                return false;

            // edited records that a corner handle was hit, apart from result. A corner edit that
            // returns false must still end the search here and not fall through to segment or move
            // handling.
            bool edited = false;
            bool result = false;

            // Especial care is taken for the case when the polygon has only 4 vertexes - it's considered to be resizable rectangle
            if (polygon.GetState_VerticesCount() == 4) {
                TCoordRect rect = polygon.GetState_OwnBoundingRectangle();
                // The two rectangle corners are reordered by ConvertToPositiveSlope before Left,
                // Right, Top and Bottom are read.
                GeometryUtils.ConvertToPositiveSlope(ref rect.Location1, ref rect.Location2);

                // Are we close to one of the corners?
                if (IsPointOnH(rect.Left, rect.Bottom)) {
                    edited = true;
                    result = await EditCornerAsync(polygon, view, location, TCornerEditMode.EditBottomLeft);
                }
                else if (IsPointOnH(rect.Left, rect.Top)) {
                    edited = true;
                    result = await EditCornerAsync(polygon, view, location, TCornerEditMode.EditTopLeft);
                }
                else if (IsPointOnH(rect.Right, rect.Top)) {
                    edited = true;
                    result = await EditCornerAsync(polygon, view, location, TCornerEditMode.EditTopRight);
                }
                else if (IsPointOnH(rect.Right, rect.Bottom)) {
                    edited = true;
                    result = await EditCornerAsync(polygon, view, location, TCornerEditMode.EditBottomRight);
                }

                if (edited) {
                    // CheckSelectedVertex runs after any corner edit, whether it succeeded or not.
                    polygon.CheckSelectedVertex();
                    return result;
                }
            }

            // Vertices are numbered from 1. index2 wraps to 1 on the last vertex, so the closing
            // edge is tested too; with 5 vertices the edges are 1-2, 2-3, 3-4, 4-5 and 5-1.
            for (int i = 1, count = polygon.GetState_VerticesCount(); i <= count; i++) {
                rt_basic.TLocation loc1 = polygon.GetState_Vertex(i);
                int index2 = i == polygon.GetState_VerticesCount() ? 1 : i + 1;
                rt_basic.TLocation loc2 = polygon.GetState_Vertex(index2);
                int x;
                int y;

                // A vertical edge has its handle at the vertical midpoint. For example,
                // (10,0)-(10,40) gives (10,20); odd sums are truncated by integer division.
                if (loc1.X == loc2.X) {
                    x = loc1.X;
                    y = (loc1.Y + loc2.Y) / 2;
                }
                else if (loc1.Y == loc2.Y) {
                    x = (loc1.X + loc2.X) / 2;
                    y = loc1.Y;
                }
                else {
                    // Diagonal edges get int.MaxValue coordinates, far from any clicked point, so
                    // only horizontal and vertical edges offer a segment handle.
                    x = int.MaxValue;
                    y = int.MaxValue;
                }

                // The first edge whose midpoint is under the click is edited, and later edges are
                // not checked.
                if (IsPointOnH(x, y)) {
                    result = await EditSegmentAsync(polygon, view, i, index2);
                    polygon.CheckSelectedVertex();
                    return result;
                }
            }

            // edit object's location
            return await EditObjectLocationAsync(graphicalObject, view);

            // Determs if the point (aX;aY) is close to the polygon handle (point). At first converts the logical coordinates of
            // the points to the GUI coordinates and then performs the test considering  a sensetivity region.
            bool IsPointOnH(int x, int y) {
                int scrX = view.ZoomCorrectCoordX(x);
                int scrY = view.ZoomCorrectCoordX(y);
                rt_basic.TLocation pos = location;
                pos.X = view.ZoomCorrectCoordX(pos.X);
                pos.Y = view.ZoomCorrectCoordX(pos.Y);

                return view.IsPointOnHandle(scrX, scrY, pos);
            }

        }

        /// <summary>
        /// Only four-vertex polygons take part. The hit test is run at the given vertex, and a
        /// corner-handle result starts the matching corner edit. Any other hit result, or any other
        /// vertex count, returns false.
        /// </summary>
        protected override async Task<bool> EditPlacedPointAsync(IPolygon polygon, ISCH_GraphicalViewInterface view, int index) {
            if (polygon.GetState_VerticesCount() != 4)
                return false;

            rt_basic.TLocation pos = polygon.GetState_Vertex(index);
            THitTestResult htr = view.GetState_HitTestResult(polygon, pos.X, pos.Y);
            switch (htr) {
                case THitTestResult.POSSIBLE_HIT_HANDLE_BOTTOM_LEFT:
                    return await EditCornerAsync(polygon, view, pos, TCornerEditMode.EditBottomLeft);
                case THitTestResult.POSSIBLE_HIT_HANDLE_TOP_LEFT:
                    return await EditCornerAsync(polygon, view, pos, TCornerEditMode.EditTopLeft);
                case THitTestResult.POSSIBLE_HIT_HANDLE_TOP_RIGHT:
                    return await EditCornerAsync(polygon, view, pos, TCornerEditMode.EditTopRight);
                case THitTestResult.POSSIBLE_HIT_HANDLE_BOTTOM_RIGHT:
                    return await EditCornerAsync(polygon, view, pos, TCornerEditMode.EditBottomRight);
            }

            return false;
        }

        protected override async Task<bool> EditSegmentAsync(IPolygon polygon, ISCH_GraphicalViewInterface view, int index1, int index2) {
            // The segment command receives both end indices, so the wrapped closing edge (last
            // vertex to vertex 1) can also be dragged.
            ICmd cmd = ProcessFactory.GetProcessGraphicallyEditStraightPolygonSegmentCmd(view, polygon, index1, index2);       
            return await RunInteractiveProcessAsync(cmd, view, true);
        }

        /// <summary>
        /// Virtual so subclasses can change the test. A false return makes placement end as
        /// cancelled.
        /// </summary>
        protected virtual bool CheckSelfIntersection(IStraightPolygon straightPolygon) {
            return straightPolygon.CheckSelfIntersection(true);
        }

        protected override async Task<Rt_Schematic.TPlacementResult> PlaceAllPointsAsync(IPolygon polygon, ISCH_GraphicalViewInterface view) {
            // Horizontal-first mode is set before base placement, so AutoCloseStraightPolygon
            // later reads this mode unless it is changed during placement.
            this.wirerManager.SetState_PlacementMode(Rt_Schematic.TLinePlaceMode.ePlaceMode_90DegreesHorzFirst);
            this.PlacementResult = await base.PlaceAllPointsAsync(polygon, view);
            // With errors, closing is postponed to the next left-button-down. The callback checks
            // PlacementResult when it fires, because by then the result may already be CANCEL.
            if (this.PlacementResult == Rt_Schematic.TPlacementResult.PLACE_RESULT_PLACED_WITH_ERRORS) {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.MOUSE_LBUTTON_DOWN,
                  new InteractiveEventActions(() => {
                      if (this.PlacementResult != Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL) {
                          this.AutoCloseStraightPolygon(polygon, view);
                          if (polygon is IStraightPolygon straightPolygon) {
                              if (!this.CheckSelfIntersection(straightPolygon)) {
                                  this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL;
                              }
                          }
                      }
                  }));
            }
            else {
                // In every other case the polygon is closed at once, unless placement was
                // cancelled.
                if (this.PlacementResult != Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL) {
                    this.AutoCloseStraightPolygon(polygon, view);
                    if (polygon is IStraightPolygon straightPolygon) {
                        if (!this.CheckSelfIntersection(straightPolygon)) {
                            this.PlacementResult = Rt_Schematic.TPlacementResult.PLACE_RESULT_CANCEL;
                        }
                    }
                }
            }
            // In the deferred case this still returns PLACED_WITH_ERRORS; the callback may change
            // PlacementResult later.
            return this.PlacementResult;
        }
        //######################################################################################
        private void AutoCloseStraightPolygon(IPolygon polygon, ISCH_GraphicalViewInterface view) {
            // Appends three vertices after the last one, N. Vertex N+1 is a bend toward the
            // gridded cursor, N+2 is the cursor itself, and N+3 is a bend back toward vertex 1.
            // The count is then set to N+3. For example, 3 vertices become 6.
            rt_basic.TLocation cursor = view.GetState_GriddedCursor();
            int index = polygon.GetState_VerticesCount();

            // Test start point
            rt_basic.TLocation vertex = polygon.GetState_Vertex(index);
            rt_basic.TLocation point = cursor;
            rt_basic.TLocation tempPoint = point;
            switch (this.wirerManager.GetState_PlacementMode()) {
                case Rt_Schematic.TLinePlaceMode.ePlaceMode_90DegreeVertFirst:
                    // A bend point is computed only when the cursor differs from the last vertex.
                    // In any other placement mode, point stays at the cursor.
                    if (vertex.X != tempPoint.X || vertex.Y != tempPoint.Y) {
                        GeometryUtils.BreakPntForLine90Start(vertex, tempPoint, ref point);
                    }
                    break;
                case Rt_Schematic.TLinePlaceMode.ePlaceMode_90DegreesHorzFirst:
                    if (vertex.X != tempPoint.X || vertex.Y != tempPoint.Y) {
                        GeometryUtils.BreakPntForLine90End(vertex, tempPoint, ref point);
                    }
                    break;
            }

            // When we have NO bendpoints, just return sourcePoint
            if (point.X == vertex.X && point.Y == vertex.Y) {
                // If the bend lands on the last vertex, the cursor is used, so N+1 and N+2 then
                // coincide.
                point = tempPoint;
            }

            // Set previous point
            polygon.SetState_Vertex(index + 1, point);
            // Set end point
            polygon.SetState_Vertex(index + 2, cursor);
            // index now points at the cursor vertex, which is the start of the closing run back to
            // vertex 1.
            index += 2;

            // Test start point
            vertex = polygon.GetState_Vertex(index);
            point = polygon.GetState_Vertex(1);
            tempPoint = point;
            if (vertex.X != tempPoint.X || vertex.Y != tempPoint.Y) {
                // The closing bend uses the End form when the polygon's first edge is vertical,
                // and the Start form otherwise.
                if (IsVertStart(polygon)) {
                    GeometryUtils.BreakPntForLine90End(vertex, tempPoint, ref point);
                }
                else {
                    GeometryUtils.BreakPntForLine90Start(vertex, tempPoint, ref point);
                }
            }

            // When we have NO bendpoints, just return sourcePoint
            if (point.X == vertex.X && point.Y == vertex.Y) {
                // If the bend would land on the cursor vertex, vertex 1 itself is used. The added
                // vertex then duplicates vertex 1.
                point = tempPoint;
            }

            // Set previous point
            polygon.SetState_Vertex(index + 1, point);
            // Setting the count trims any vertices beyond N+3 and fixes the final size.
            polygon.SetState_VerticesCount(index + 1);
        }
        /// <summary>
        /// True only when there are at least two vertices, vertices 1 and 2 differ, and they share
        /// an X. For example, (5,0),(5,20) gives true, while two equal points give false.
        /// </summary>
        private static bool IsVertStart(IPolygon polygon) {
            if (polygon.GetState_VerticesCount() < 2) {
                return false;
            }

            // Compare Point(1) and Point(2)
            rt_basic.TLocation pt1 = polygon.GetState_Vertex(1);
            rt_basic.TLocation pt2 = polygon.GetState_Vertex(2);
            if (GeometryUtils.LocationsEqual(pt1, pt2)) {
                return false;
            }
            return pt1.X == pt2.X;
        }
    }
}
