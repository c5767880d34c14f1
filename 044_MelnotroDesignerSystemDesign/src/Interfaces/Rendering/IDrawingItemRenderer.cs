using System;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.Implementation.Editing;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Highlighting;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.GeometryMaker;
using PdfSharp.Drawing;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    /// <summary>
    /// The renderer for one item. It owns resources, so dispose it once the item leaves the page.
    /// </summary>
    public interface IDrawingItemRenderer : IDisposable
    {
        DrawingDocumentItem DrawingItem { get; }
        Rect GetBounds();
        IDrawingDocumentUI UI { get; }
        /// <summary>
        /// Zoom changes arrive here because some geometry, such as text, depends on scale.
        /// </summary>
        void OnScaleChanged(double newScale);
        FrameworkElement Control { get; }
        Point ControlLocation { get; set; }
        event EventHandler ControlLocationChanged;

        void RenderToWindowsContext(DrawingContext drawingContext);
        void RenderToPdf(XGraphics context);
        /// <summary>
        /// Returns a bool reporting the result of the geometry export. The SVG variant returns one
        /// as well.
        /// </summary>
        bool RenderToGeometry(I2DGeometryMaker maker, IGeometryGroupContext context);
        bool RenderToSvgGeometry(I2DGeometryMaker maker, IGeometryGroupContext context);
        IDrawingPageRenderer PageRenderer { get; }
        
        ControlPointData[] ControlPoints { get; }
        HitTestData[] HitTestData { get; }
        /// <summary>
        /// The locations array is expected to correspond to the ControlPoints array.
        /// </summary>
        void ApplyControlPointLocations(ControlPointData[] locations);
        event EventHandler ControlPointsChanged;

        SelectionIndicatorPrimitive[] SelectionIndicators { get; }
        
        Rect[] Intersections { get; set; }

        /// <summary>
        /// These members convert between page coordinates and the item's own content coordinates.
        /// Each pair must stay inverse so that round trips are exact.
        /// </summary>
        Point PointOnPageToItemContent(Point value);

        Point ItemContentToPointOnPage(Point value);
        
        double DistanceOnPageToItemContent(double value);

        double ItemContentDistanceToPage(double value);

        DrawingItemContentHitTestResult ContentHitTest(Point pointOnPage);

        IDrawingItemRenderer ParentRenderer { get; set; }

        void Invalidate();

        /// <summary>
        /// Some primitives (texts, tables, component instances) have rendered geometry depending on current settings (zoom level for texts).
        /// These primitives need to be expilcetely notified when their geometry changes even if they are not currently visible since they
        /// are pretty heavy to regenerate them before they become visible. (It is too long to regenerate them after they become visible.)
        /// </summary>
        void OnGeometryChanged(bool invalidate);

        /// <summary>
        /// Gets the closes snap, distance to it from point `point` have to be lesser than `snapDistance`.
        /// If an appropriate snap isn't found, returns 'null'.
        /// </summary>
        DrawingSnapPrimitive GetClosestSnap(Point pointOnPage, double snapDistance, Func<DrawingSnapPrimitive, bool> snapFilter, out double actualDistance);
        DrawingSnapPrimitive GetSnapById(string snapId);
        
        /// <summary>
        /// Lifecycle hooks for adding the item to a page, removing it, and finishing renderer
        /// setup.
        /// </summary>
        void OnAddedToPage();
        void OnRemovedFromPage();
        void OnRendererInitialized();

        /// <summary>
        /// Called when an item this one snaps to changes its geometry, so that attached geometry
        /// can follow.
        /// </summary>
        void OnSnappingTargetGeometryChanged();
        bool IsSnappedToItem(int itemId);
        /// <summary>
        /// Snaps whose target has gone are listed as broken. RemoveAllItemsWithBrokenSnaps acts on
        /// these.
        /// </summary>
        bool HasBrokenSnaps();
        AlignmentPoint[] GetAlignmentPoints();
        bool IsDependentFromItem(int itemId);
    }
}
