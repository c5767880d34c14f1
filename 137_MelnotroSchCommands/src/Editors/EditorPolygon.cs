/*
 * Handles placing and editing polygon objects in a schematic view: placing vertices one by one,
 * dragging a vertex or segment, moving the object and building vertices from a parameter string.
 * Each edit runs an interactive command through RunInteractiveProcessAsync and then recentres the
 * polygon's location on the bounding rectangle of its visible children. ModalMode sets the flow.
 * When set, a command's boolean outcome gives Placed or Canceled at once. When clear, the result
 * is Successful and the follow-up work is registered as a callback on the view's object editor, to
 * run when the operation ends or is abandoned.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Edp.Classes.StringParameters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Basic;
using SCHInterfaces;
using Melnotro.Sch.DataModel.Utils;

namespace Melnotro.Sch.Commands.Editors
{
    public class EditorPolygon : EditorGraphicalObject
    {
        /// <summary>
        /// When true, PlaceAllPointsAsync puts vertices 1 and 2 at the gridded cursor and zeroes
        /// the count before placing. When false, it keeps the existing vertices and appends after
        /// them.
        /// </summary>
        protected bool ResetAllPointsBeforePlacement;

        /// <summary>
        /// Centres the location on the visible children's bounding rectangle: edges at 0 and 100
        /// give an X of their mean, about 50.
        /// </summary>
        private static void SetLocationFromBoundingRectangle(IPolygon polygon)
        {
            var boundingRect = new BrAllVisibleChildren(polygon).Calculate();
            var location = new rt_basic.TLocation
            {
                X = GeometryUtils.CoordMean(boundingRect.x1, boundingRect.x2),
                Y = GeometryUtils.CoordMean(boundingRect.y1, boundingRect.y2)
            };
            polygon.SetState_Location(location);
        }

        /// <summary>
        /// A null command makes EditPointAsync report Canceled.
        /// </summary>
        protected virtual ICmd CreatePolygonPointEditor(ISCH_GraphicalViewInterface view, IPolygon polygon, int index)
        {
            return ProcessFactory.GetProcessGraphicallyEditPolygonPointCmd(view, polygon, index);
        }

        protected virtual async Task<bool> EditPlacedPointAsync(IPolygon polygon, ISCH_GraphicalViewInterface view,
            int index)
        {
            if (!CanEditPlacedPoint(polygon, view, index))
            {
                return false;
            }

            // ModalMode is forced on so EditPointAsync returns Placed or Canceled rather than
            // Successful. The finally block restores the caller's mode even if the edit throws.
            var saveModalMode = ModalMode;
            ModalMode = true;
            try
            {
                var placementResult = await EditPointAsync(polygon, view, index);
                return placementResult == Rt_Schematic.TPlacementResult.Placed;
            }
            finally
            {
                ModalMode = saveModalMode;
            }
        }

        /// <summary>
        /// Checks if the polygon point can be edited (in the currently selected point mode).
        /// This base implementation always returns true.
        /// Override this function to implement custom logic, for example,
        /// that additional editing is not allowed while placing of the object is in progress.
        /// </summary>
        /// <param name="polygon">Polygon object</param>
        /// <param name="view">View (window) that contains the object</param>
        /// <param name="index">Index of the point that needs to be edited</param>
        /// <returns>The function returns true if it is OK to edit the point</returns>
        protected virtual bool CanEditPlacedPoint(IPolygon polygon, ISCH_GraphicalViewInterface view, int index)
        {
            return true;
        }

        /// <summary>
        /// In modal mode the result is Placed if the command reports success, else Canceled. Out of
        /// modal mode any non-null command gives Successful, because the outcome is not known yet.
        /// </summary>
        protected virtual async Task<Rt_Schematic.TPlacementResult> EditPointAsync(IPolygon polygon,
            ISCH_GraphicalViewInterface view, int index)
        {
            var result = Rt_Schematic.TPlacementResult.Canceled;
            var editCmd = CreatePolygonPointEditor(view, polygon, index);
            if (editCmd != null)
            {
                if (ModalMode)
                {
                    if (await RunInteractiveProcessAsync(editCmd, view))
                    {
                        result = Rt_Schematic.TPlacementResult.Placed;
                    }
                }
                else
                {
                    await RunInteractiveProcessAsync(editCmd, view);
                    result = Rt_Schematic.TPlacementResult.Successful;
                }
            }

            // Placed recentres now, and Successful defers recentring to CE_OperationEnd. Any other
            // result leaves the location unchanged.
            switch (result)
            {
                case Rt_Schematic.TPlacementResult.Placed:
                    SetLocationFromBoundingRectangle(polygon);
                    break;
                case Rt_Schematic.TPlacementResult.Successful:
                    view.ObjectEditor().RegisterCallback(TInteractiveEvent.CE_OperationEnd,
                        new InteractiveEventActions(() => SetLocationFromBoundingRectangle(polygon)));
                    break;
            }

            return result;
        }

        /// <summary>
        /// Places vertices until one is not placed. It returns Placed if more than one vertex
        /// remains, else Canceled. In non-modal mode it returns Successful and the callbacks make
        /// that decision later, writing the shared PlacementResult after this method has returned.
        /// </summary>
        protected virtual async Task<Rt_Schematic.TPlacementResult> PlaceAllPointsAsync(IPolygon polygon,
            ISCH_GraphicalViewInterface view)
        {
            var shouldContinue = false;
            if (ResetAllPointsBeforePlacement)
            {
                view.UpdateLogicalCursorPosition();
                var cursorLocation = new rt_basic.TLocation
                {
                    X = view.GetState_GriddedCursorX(),
                    Y = view.GetState_GriddedCursorY()
                };
                // Both seed vertices sit at the cursor and the count drops to 0, so the first
                // PlaceNextPointAsync raises it to 1 and edits vertex 1.
                polygon.SetState_Vertex(1, cursorLocation);
                polygon.SetState_Vertex(2, cursorLocation);
                polygon.SetState_VerticesCount(0);
            }

            // Grows the count and edits the new last vertex, leaving the outcome in
            // PlacementResult for ProcessPlacementResult.
            async Task PlaceNextPointAsync()
            {
                polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
                PlacementResult = await EditPointAsync(polygon, view, polygon.GetState_VerticesCount());
            }

            void ProcessPlacementResult()
            {
                switch (PlacementResult)
                {
                    // An unplaced point is dropped by undoing the increment: placing two points
                    // and canceling the third takes the count to 3, then back to 2.
                    case Rt_Schematic.TPlacementResult.Error:
                    case Rt_Schematic.TPlacementResult.Canceled:
                        polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() - 1);
                        break;
                    case Rt_Schematic.TPlacementResult.Placed:
                        // Copies the just-placed point into the slot past the count so the
                        // next point starts from it. With a count of 3, vertex 3 is copied
                        // into slot 4; for the first point, vertex 1 is copied into slot 2.
                        polygon.SetState_Vertex(polygon.GetState_VerticesCount() + 1,
                            polygon.GetState_Vertex(polygon.GetState_VerticesCount()));
                        break;
                }

                shouldContinue = PlacementResult == Rt_Schematic.TPlacementResult.Placed;
            }

            // In non-modal mode each point finishes later, so the next step is hooked to
            // CE_OperationAbandoned. One handler continues as Placed; the other uses Error, which
            // drops the point and stops.
            void RegisterContinuation()
            {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.CE_OperationAbandoned,
                    new InteractiveEventAsyncActions(() =>
                    {
                        PlacementResult = Rt_Schematic.TPlacementResult.Placed;
                        return ContinuePlacementAsync();
                    }, () =>
                    {
                        PlacementResult = Rt_Schematic.TPlacementResult.Error;
                        return ContinuePlacementAsync();
                    }, view));
            }

            // Handles one asynchronous outcome, then starts the next point and re-registers,
            // forming a chain that ends when a point is not Placed.
            async Task ContinuePlacementAsync()
            {
                ProcessPlacementResult();
                if (!shouldContinue)
                {
                    return;
                }

                await PlaceNextPointAsync();
                RegisterContinuation();
            }

            // Modal placement loops here. The first Successful result hands the rest to the
            // callbacks and leaves the loop.
            do
            {
                await PlaceNextPointAsync();
                if (PlacementResult == Rt_Schematic.TPlacementResult.Successful)
                {
                    RegisterContinuation();
                    shouldContinue = false;
                }
                else
                {
                    ProcessPlacementResult();
                }
            } while (shouldContinue);

            // At least two vertices are needed: one placed point followed by a cancel leaves a
            // count of 1, which gives Canceled. While placement is still running, this check waits
            // for CE_OperationEnd.
            if (PlacementResult == Rt_Schematic.TPlacementResult.Successful)
            {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.CE_OperationEnd,
                    new InteractiveEventActions(() =>
                        PlacementResult = polygon.GetState_VerticesCount() > 1
                            ? Rt_Schematic.TPlacementResult.Placed
                            : Rt_Schematic.TPlacementResult.Canceled));
            }
            else
            {
                PlacementResult = polygon.GetState_VerticesCount() > 1
                    ? Rt_Schematic.TPlacementResult.Placed
                    : Rt_Schematic.TPlacementResult.Canceled;
            }

            return PlacementResult;
        }

        /// <summary>
        /// After the segment command, the point the command reports as its first index is edited
        /// modally and removed if not placed. The location is recentred only when the segment
        /// command succeeded.
        /// </summary>
        protected virtual async Task<bool> EditSegmentAsync(IPolygon polygon, ISCH_GraphicalViewInterface view,
            int index1, int index2)
        {
            if (!CanEditSegment(polygon, view, index1, index2))
            {
                return false;
            }

            var cmd = (IProcessGraphicallyEditPolygonSegmentCmd)ProcessFactory.GetProcessGraphicallyEditPolygonSegmentCmd(view, polygon, index1, index2);
            // The using declaration disposes the wrapper when the method exits, after cmd has been
            // queried below.
            using var wrapped = new ComWrapperExt<IProcessGraphicallyEditPolygonSegmentCmd>(cmd, ProcessFactory);
            var result = await RunInteractiveProcessAsync(wrapped.Value, view, false);
            if (cmd.ProcessDone())
            {
                var pointIndex = cmd.GetPointIndex1();
                if (!await EditPlacedPointAsync(polygon, view, pointIndex))
                {
                    polygon.RemoveVertex(ref pointIndex);
                }
            }

            if (result)
            {
                SetLocationFromBoundingRectangle(polygon);
            }

            return result;
        }

        /// <summary>
        /// Checks if the polygon segment between index1 and index2 can be edited.
        /// This base implementation always returns true.
        /// Override this function to implement custom logic, for example,
        /// that additional editing is not allowed while placing of the object is in progress.
        /// </summary>
        /// <param name="polygon">Polygon object that contains the segment</param>
        /// <param name="view">View (window) that contains the object</param>
        /// <param name="index1">Index of the first point of the segment</param>
        /// <param name="index2">Index of the second point of the segment</param>
        /// <returns>The function returns true if it is OK to edit the segment</returns>
        protected virtual bool CanEditSegment(IPolygon polygon, ISCH_GraphicalViewInterface view, int index1, int index2)
        {
            return true;
        }

        /// <summary>
        /// Picks what to edit from the click: a vertex near either end of a hit segment, or else
        /// the segment itself. Failing that, it takes the first vertex whose handle is under the
        /// click, and otherwise the base editor.
        /// </summary>
        protected override async Task<bool> EditObjectPropertyAsync(IGraphicalObject graphicalObject,
            ISCH_GraphicalViewInterface view, rt_basic.TLocation location)
        {
            if (graphicalObject is not IPolygon polygon)
            {
                return false;
            }

            var segment = polygon.GetState_HitSegment(location, 300000);
            // A positive segment is used as the index of its first vertex; any other value falls
            // through to the handle checks.
            if (segment > 0)
            {
                // The second vertex wraps to vertex 1 after the last, so with 5 vertices segment 5
                // runs from vertex 5 back to vertex 1.
                var index2 = segment + 1;
                if (segment + 1 > polygon.GetState_VerticesCount())
                {
                    index2 = 1;
                }

                var vertex1 = polygon.GetState_Vertex(segment);
                var vertex2 = polygon.GetState_Vertex(index2);
                var distance = GeometryUtils.GetDistanceBetweenLocations(vertex1, vertex2);
                var distanceToVertex1 = GeometryUtils.GetDistanceBetweenLocations(location, vertex1);
                var distanceToVertex2 = GeometryUtils.GetDistanceBetweenLocations(location, vertex2);
                
                // A click within a tenth of the segment length of an end edits that vertex,
                // checking vertex1 first. With a length of 1000, a click 80 from vertex1 edits
                // vertex1, and one 500 from both ends edits the segment.
                var result = distanceToVertex1 <= distance / 10
                    ? await EditPlacedPointAsync(polygon, view, segment)
                    : distanceToVertex2 <= distance / 10
                        ? await EditPlacedPointAsync(polygon, view, index2)
                        : await EditSegmentAsync(polygon, view, segment, index2);
                polygon.CheckSelectedVertex();
                return result;
            }

            var count = polygon.GetState_VerticesCount();
            for (var i = 1; i <= count; i++)
            {
                if (view.IsPointOnHandle(polygon.GetState_Vertex(i).X, polygon.GetState_Vertex(i).Y,
                        location))
                {
                    var result = await EditPlacedPointAsync(polygon, view, i);
                    polygon.CheckSelectedVertex();
                    return result;
                }
            }

            return await base.EditObjectPropertyAsync(polygon, view, location);
        }

        protected override async Task<bool> EditObjectLocationAsync(IGraphicalObject graphicalObject,
            ISCH_GraphicalViewInterface view)
        {
            Utils.MoveCursorForPreferences(graphicalObject, view);
            var cmd = ProcessFactory.GetPGEditPolygonLocationCmd(view, graphicalObject);
            return await RunInteractiveProcessAsync(cmd, view);
        }

        /// <summary>
        /// Moves the polygon onto the gridded cursor and places all points with reset on. It then
        /// clears redundant vertices and marks the placement Canceled if one vertex or fewer
        /// remain. For a Successful run, that clean-up waits for CE_OperationEnd.
        /// </summary>
        protected override async Task<Rt_Schematic.TPlacementResult> RunPlacementProcessesAsync(
            IGraphicalObject graphicalObject, ISCH_GraphicalViewInterface view)
        {
            Rt_Schematic.TPlacementResult result = Rt_Schematic.TPlacementResult.Canceled;
            var polygon = graphicalObject as IPolygon;
            if (polygon == null)
            {
                return result;
            }

            ResetAllPointsBeforePlacement = true;
            SetPlacementStatusBarMessage();
            view.UpdateLogicalCursorPosition();
            // The shift is cursor minus location: a location of (100,200) and a cursor at
            // (150,180) move the polygon by (50,-20).
            polygon.MoveByXY(view.GetState_GriddedCursorX() - polygon.GetState_Location().X,
                view.GetState_GriddedCursorY() - polygon.GetState_Location().Y);
            result = await PlaceAllPointsAsync(polygon, view);
            if (result == Rt_Schematic.TPlacementResult.Successful)
            {
                view.ObjectEditor().RegisterCallback(TInteractiveEvent.CE_OperationEnd,
                    new InteractiveEventActions(() =>
                    {
                        polygon.ClearRedundantVertices();
                        if (polygon.GetState_VerticesCount() <= 1)
                        {
                            PlacementResult = Rt_Schematic.TPlacementResult.Canceled;
                        }
                    }));
            }
            else
            {
                polygon.ClearRedundantVertices();
                if (polygon.GetState_VerticesCount() <= 1)
                {
                    PlacementResult = Rt_Schematic.TPlacementResult.Canceled;
                }
            }

            return result;
        }

        /// <summary>
        /// When the string mentions Location, vertices come from Location1.X, Location1.Y,
        /// Location2.X and so on, and more than one vertex counts as success. Without Location, it
        /// falls back to full interactive placement.
        /// </summary>
        protected override async Task<bool> PlaceParametricallyAsync(IGraphicalObject graphicalObject,
            ISCH_GraphicalViewInterface view, string parametersString)
        {
            if (graphicalObject is not IPolygon polygon)
            {
                return false;
            }

            if (parametersString.ContainsIgnoreCase("Location"))
            {
                polygon.SetState_VerticesCount(0);
                var parameters = ParameterUtils.ParseParametersStateString(parametersString);
                var index = 1;
                while (true)
                {
                    // int.MaxValue marks a missing or unparsable coordinate. The list ends at the
                    // first index lacking either coordinate, so Location1 and Location2 without
                    // Location3 give 2 vertices even if Location4 exists. A coordinate equal to
                    // int.MaxValue also ends the list.
                    var x = int.MaxValue;
                    var y = int.MaxValue;
                    if (parameters.TryGetValue("Location" + index + ".X", out string sx) &&
                        int.TryParse(sx, out var ix))
                    {
                        x = ix;
                    }

                    if (parameters.TryGetValue("Location" + index + ".Y", out string sy) &&
                        int.TryParse(sy, out var iy))
                    {
                        y = iy;
                    }

                    if (x == int.MaxValue || y == int.MaxValue)
                    {
                        break;
                    }

                    polygon.SetState_VerticesCount(polygon.GetState_VerticesCount() + 1);
                    polygon.SetState_Vertex(polygon.GetState_VerticesCount(),
                        new rt_basic.TLocation
                        {
                            X = x,
                            Y = y,
                        });

                    index++;
                }

                var messenger = false;
                if (polygon.GetState_VerticesCount() > 1)
                {
                    messenger = true;
                }

                // With reset off, interactive placement appends to the parsed vertices, and the
                // result then depends only on that placement being Placed.
                if (ParameterUtils.ParameterExistsAndEquals(parameters, "Continue", true))
                {
                    ResetAllPointsBeforePlacement = false;
                    messenger = await PlaceAllPointsAsync(polygon, view) == Rt_Schematic.TPlacementResult.Placed;

                    ResetAllPointsBeforePlacement = true;
                }

                return messenger;
            }
            else
            {
                ResetAllPointsBeforePlacement = true;
                return await PlaceAllPointsAsync(polygon, view) == Rt_Schematic.TPlacementResult.Placed;
            }
        }
    }
}
