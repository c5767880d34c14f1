/*
 * Helpers for editors of module entries that turn a page hit test into a placement against a side
 * of a parent item, and can show snap markers for it. GetSnapSideCenterPoint measures the cursor's
 * distance to each edge of the parent's bounds, turns the nearest side into a mid-side snap id and
 * asks the page renderer for that snap. GetDockSideBySnapId maps snap ids back to sides.
 * GetLocationBySnapPoint then slides that snap along its side to the cursor's grid position and
 * offsets the result by the default entry size. The grid size comes from EditingData, and edge
 * distances come from the imported math service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SystemDesign.Commands;
using Melnotro.Designer.SystemDesign.Common;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Coloring;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Selection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Selection.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Internals.ImportExport;
using Melnotro.Designer.SystemDesign.GraphicalObjects.LibraryBrowsing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.LibraryBrowsing.ModuleEntry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Migration;
using Melnotro.Designer.SystemDesign.GraphicalObjects.PortableObjectModel;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.Geometry.Shapes;
using Melnotro.Designer.SystemDesign.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Commands;
using Melnotro.Designer.SystemDesign.Interfaces.Commands.Arguments;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Exceptions;
using Melnotro.Designer.SystemDesign.Interfaces.Engine;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Backends;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Geometry.Shapes;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Realization;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Telemetry;
using Melnotro.Designer.SystemDesign.Interfaces.Serialization.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Serialization.Part.Catalogs;
using Melnotro.Designer.SystemDesign.Interfaces.ServiceProvider.Services;
using Melnotro.Designer.SystemDesign.Interfaces.Shared;
using Melnotro.Designer.SystemDesign.Interfaces.Shared.Engine;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.Designer.SystemDesign.Interfaces.UI.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.UI.Snaps;
using Melnotro.Designer.SystemDesign.Utilities;
using Point = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.ModuleEntry
{
    internal abstract class ModuleEntryEditorBase : DrawingItemEditor<ModuleEntryDocumentItem>
    {
        protected DrawingDocumentPage DocumentPage { get; set; }
        
        public override bool RightMouseClickStopsEditing => true;
        
        /// <summary>
        /// Filled in by MEF composition, so it is null until the editor has been composed; only
        /// GetDistanceToDockLine uses it.
        /// </summary>
        [Import]
        private IMathService mathService;

        /// <summary>
        /// Accepts the four exact "Mid" side ids, or a "MidPoint" id whose direction word follows a
        /// single space and is compared in upper case. For example, "MidPoint UP" gives Dock.Top.
        /// Any other id throws ArgumentException.
        /// </summary>
        protected Dock GetDockSideBySnapId(string snapId)
        {
            if (snapId == "MidLeft")
            {
                return Dock.Left;
            }

            if (snapId == "MidTop")
            {
                return Dock.Top;
            }

            if (snapId == "MidBottom")
            {
                return Dock.Bottom;
            }

            if (snapId == "MidRight")
            {
                return Dock.Right;
            }

            if (snapId.StartsWith("MidPoint"))
            {
                // The prefix length includes the space, so "MidPoint DOWN" leaves "DOWN".
                var direction = snapId["MidPoint ".Length..];

                if (direction == "LEFT")
                {
                    return Dock.Left;
                }

                if (direction == "RIGHT")
                {
                    return Dock.Right;
                }

                if (direction == "UP")
                {
                    return Dock.Top;
                }

                if (direction == "DOWN")
                {
                    return Dock.Bottom;
                }
            }

            throw new ArgumentException($"Unknown span id {snapId}");
        }
        
        /// <summary>
        /// Returns the cursor position snapped to the grid, unchanged; the side only steers the
        /// optional markers.
        /// </summary>
        protected Point GetLocationOnConnection(DrawingHitTestResult hitTestResult, Dock dockSideId, bool isHighlightSnaps = false)
        {
            var point = GetPointOnGrid(hitTestResult.PointOnPage, hitTestResult.Page.SheetProperties);

            if (isHighlightSnaps)
            {
                // Point is a struct, so p1 and p2 are independent copies of the grid point and
                // moving them leaves the returned point as it was.
                var markerBefore = new DrawingSnapPrimitive();
                var p1 = point;
                var markerAfter = new DrawingSnapPrimitive();
                var p2 = p1;

                // Right and Bottom point outward along +X or +Y, and Left and Top along −X or −Y.
                // The markers go one grid step inward and three grid steps outward.
                var direction = dockSideId is Dock.Right or Dock.Bottom ? 1 : -1;
                
                if (dockSideId is Dock.Top or Dock.Bottom)
                {
                    p1.Offset(0, -1 * EditingData.DocumentOptions.GridSize * direction);
                    p2.Offset(0, 3 * EditingData.DocumentOptions.GridSize * direction);
                }
                else
                {
                    // Example with GridSize 10 and Dock.Left at (100,50): direction is −1, p1
                    // becomes (110,50) and p2 becomes (70,50).
                    p1.Offset(-1 * EditingData.DocumentOptions.GridSize * direction, 0);
                    p2.Offset(3 * EditingData.DocumentOptions.GridSize * direction, 0);
                }

                markerBefore.Points = new[] { p1 };
                markerAfter.Points = new[] { p2 };
                
                var snapPrimitives = new List<DrawingSnapPrimitive>
                {
                    markerBefore,
                    markerAfter
                };
                
                SnapHighlightingService.HighlightSnaps(EditingData.UI.Editing, hitTestResult.Page, snapPrimitives);
            }

            return point;
        }
        
        /// <summary>
        /// The snap passed in is expected to be the center snap of the docking side; its first
        /// point is shifted along that side to the cursor's grid coordinate.
        /// </summary>
        protected Point GetLocationBySnapPoint(DrawingHitTestResult hitTestResult, DrawingSnapPrimitive snapSideCenterPoint, Dock dockSideId, bool isHighlightSnaps = false)
        {
            var point = GetPointOnGrid(hitTestResult.PointOnPage, hitTestResult.Page.SheetProperties);

            Point pointOnModule;

            if (dockSideId is Dock.Bottom or Dock.Top)
            {
                // Only X changes, by the gap between the grid X and the snap X, so the point stays
                // on the top or bottom edge under the cursor.
                snapSideCenterPoint.Points[0].Offset(point.X - snapSideCenterPoint.Points[0].X, 0);
                pointOnModule = snapSideCenterPoint.Points.First();

                // Half the vertical entry width is subtracted so the entry is centered on the
                // cursor's X.
                pointOnModule.Offset(-RenderingDefaults.ModuleEntry.VerticalSize.Width / 2, 0);
            }
            else
            {
                // For left and right sides only Y changes, and the point is then moved up by half
                // the horizontal entry height.
                snapSideCenterPoint.Points[0].Offset(0, point.Y - snapSideCenterPoint.Points[0].Y);
                pointOnModule = snapSideCenterPoint.Points.First();

                pointOnModule.Offset(0, -RenderingDefaults.ModuleEntry.HorizontalSize.Height / 2);
            }

            if (isHighlightSnaps)
            {
                // The highlight is drawn from the snap after it has been shifted along its side.
                SnapHighlightingService.HighlightSnaps(EditingData.UI.Editing, hitTestResult.Page, [snapSideCenterPoint]);
            }

            // Left and Top move back by the full entry width or height so the entry sits outside
            // those edges; Right and Bottom keep the point on the edge. Example for Left with the
            // snap at (200,80), grid point (190,95) and a 40×20 entry: Y becomes 95, then 85 after
            // centering, then X becomes 160, giving (160,85).
            switch (dockSideId)
            {
                case Dock.Left:
                    pointOnModule.Offset(-RenderingDefaults.ModuleEntry.HorizontalSize.Width, 0);
                    break;

                case Dock.Top:
                    pointOnModule.Offset(0, -1 * RenderingDefaults.ModuleEntry.VerticalSize.Height);
                    break;
            }

            return pointOnModule;
        }

        /// <summary>
        /// Returns the closest snap of any id on the parent alone. The search radius is the larger
        /// of SnappingDistance and half the parent's larger dimension, so the whole item can be
        /// reached. For example, SnappingDistance 8 and 120×60 bounds give 60.
        /// </summary>
        protected DrawingSnapPrimitive GetConnectionSnapCenterPoint(DrawingHitTestResult hitTestResult, DrawingDocumentItem parent)
        {
            var documentOptions = hitTestResult.Document.DocumentOptions;
            var itemBounds = parent.GetBounds();

            return hitTestResult.PageRenderer.GetClosestSnap(
                hitTestResult.PointOnPage,
                Math.Max(documentOptions.SnappingDistance, Math.Max(itemBounds.Width, itemBounds.Height) / 2),
                item => !ReferenceEquals(item, Model) && ReferenceEquals(item, parent),
                (item, snap) => true);
        }

        /// <summary>
        /// Same radius and item filter as GetConnectionSnapCenterPoint, but only the mid snap of
        /// the side nearest the cursor is accepted.
        /// </summary>
        protected DrawingSnapPrimitive GetSnapSideCenterPoint(DrawingHitTestResult hitTestResult, DrawingDocumentItem parent)
        {
            var documentOptions = hitTestResult.Document.DocumentOptions;
            var itemBounds = parent.GetBounds();

            var side = GetNearestDockSide(hitTestResult, itemBounds);
            var snapId = GetSpapIdByDocSide(side);

            return hitTestResult.PageRenderer.GetClosestSnap(
                hitTestResult.PointOnPage,
                Math.Max(documentOptions.SnappingDistance, Math.Max(itemBounds.Width, itemBounds.Height) / 2),
                item => !ReferenceEquals(item, Model) && ReferenceEquals(item, parent),
                (i, s) => s.Id == snapId);
        }

        /// <summary>
        /// Measures the distance to the matching edge segment of the rectangle; any other Dock
        /// value gets double.MaxValue so it can never be nearest.
        /// </summary>
        private double GetDistanceToDockLine(Dock dockSide, Point point, Rect moduleRect)
        {
            return dockSide switch
            {
                Dock.Left => mathService.DistanceToLineSegment(point, moduleRect.TopLeft, moduleRect.BottomLeft),
                Dock.Top => mathService.DistanceToLineSegment(point, moduleRect.TopLeft, moduleRect.TopRight),
                Dock.Right => mathService.DistanceToLineSegment(point, moduleRect.TopRight, moduleRect.BottomRight),
                Dock.Bottom => mathService.DistanceToLineSegment(point, moduleRect.BottomLeft, moduleRect.BottomRight),
                _ => double.MaxValue
            };
        }
        
        /// <summary>
        /// Keeps the side with the smallest edge distance. Because the comparison is strict, a tie
        /// goes to the side that comes first in enum order.
        /// </summary>
        private Dock? GetNearestDockSide(DrawingHitTestResult hitTestResult, Rect rect)
        {
            Dock? dock = null;

            var distance = double.MaxValue;

            foreach (Dock dockSide in Enum.GetValues(typeof(Dock)))
            {
                var currentDistance = GetDistanceToDockLine(dockSide, hitTestResult.PointOnPage, rect);

                if (currentDistance < distance)
                {
                    distance = currentDistance;
                    dock = dockSide;
                }
            }

            // Stays null only when no side gives a distance below double.MaxValue.
            return dock;
        }

        /// <summary>
        /// This is the reverse of the four exact ids in GetDockSideBySnapId; null and any unlisted
        /// side give string.Empty.
        /// </summary>
        private string GetSpapIdByDocSide(Dock? dockSide)
        {
            switch (dockSide)
            {
                case null:
                    return string.Empty;

                case Dock.Left:
                    return "MidLeft";

                case Dock.Top:
                    return "MidTop";

                case Dock.Bottom:
                    return "MidBottom";

                case Dock.Right:
                    return "MidRight";
            }

            return string.Empty;
        }
    }
}
