/*
 * Keeps an arc page item's geometry as independent stored values: extreme points, middle point,
 * center, radius, angles and direction. Each is set on its own, and nothing here derives one from
 * another. The geometric setters go through the private Set, which raises the property's name only
 * on a real change, while LineStyle raises on every assignment. GetBounds reads Radius to choose
 * the shape of the bounds, and CloneToDocument copies every value into a new item whose id comes
 * from the target document.
 */
using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry
{
    /// <summary>
    /// An arc of a circle (about its center point with its radius, from its start to its end angle)
    /// through its two extreme points and its middle point, drawn with its line style; an infinite
    /// radius makes it the straight line between its extreme points.
    /// </summary>
    public class ArcDocumentItem : DrawingDocumentItem, IArcFigure
    {
        private Point extremePoint1;
        private Point extremePoint2;
        private Point middlePoint;
        private Point centerPoint;
        private double radius;
        private double startAngle;
        private double endAngle;
        private bool isClockwiseAngle;
        private LineStyle lineStyle;

        public ArcDocumentItem(int id) : base(id)
        {
        }

        public override DrawingDocumentItemType ItemType => DrawingDocumentItemType.Arc;

        public Point ExtremePoint1
        {
            get => extremePoint1;
            set => Set(ref extremePoint1, value, nameof(ExtremePoint1));
        }

        public Point ExtremePoint2
        {
            get => extremePoint2;
            set => Set(ref extremePoint2, value, nameof(ExtremePoint2));
        }

        public Point MiddlePoint
        {
            get => middlePoint;
            set => Set(ref middlePoint, value, nameof(MiddlePoint));
        }

        public Point CenterPoint
        {
            get => centerPoint;
            set => Set(ref centerPoint, value, nameof(CenterPoint));
        }

        public double Radius
        {
            get => radius;
            set => Set(ref radius, value, nameof(Radius));
        }

        public double StartAngle
        {
            get => startAngle;
            set => Set(ref startAngle, value, nameof(StartAngle));
        }

        public double EndAngle
        {
            get => endAngle;
            set => Set(ref endAngle, value, nameof(EndAngle));
        }

        public bool IsClockwiseAngle
        {
            get => isClockwiseAngle;
            set => Set(ref isClockwiseAngle, value, nameof(IsClockwiseAngle));
        }

        public LineStyle LineStyle
        {
            get => lineStyle;
            set
            {
                // No equality check is made: assigning the same instance, or null again, still
                // raises LineStyle.
                lineStyle = value;
                OnPropertyChanged(nameof(LineStyle));
            }
        }

        /// <summary>
        /// The square of the arc's circle; for an infinite radius, the rectangle of its extreme points.
        /// </summary>
        public override Rect GetBounds()
        {
            // A NaN radius takes this branch as well. The two-point Rect constructor does not
            // depend on point order: (8,2) and (3,6) give Rect(3,2,5,4).
            if (double.IsInfinity(Radius) || double.IsNaN(Radius))
            {
                return new Rect(ExtremePoint1, ExtremePoint2);
            }

            // Center (10,20) with radius 5 gives Rect(5,15,10,10), the whole circle whatever the
            // angles are. A negative radius makes the width negative, and the Rect constructor
            // throws for that.
            return new Rect(CenterPoint.X - Radius, CenterPoint.Y - Radius, 2 * Radius, 2 * Radius);
        }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The object initializer assigns in order, so Document is already set when each later
            // setter raises its change. The id comes from the target document, never from the
            // source item, and a null LineStyle stays null.
            return new ArcDocumentItem(document.GenItemId())
            {
                Document = document,
                ExtremePoint1 = ExtremePoint1,
                ExtremePoint2 = ExtremePoint2,
                MiddlePoint = MiddlePoint,
                CenterPoint = CenterPoint,
                Radius = Radius,
                StartAngle = StartAngle,
                EndAngle = EndAngle,
                IsClockwiseAngle = IsClockwiseAngle,
                LineStyle = LineStyle?.Clone(),
            };
        }

        private void Set<T>(ref T field, T value, string propertyName)
        {
            // object.Equals boxes both values and calls the type's Equals: Point compares X and Y,
            // and a double NaN equals NaN, so re-setting a NaN Radius raises nothing.
            if (Equals(field, value))
                return;
            field = value;
            OnPropertyChanged(propertyName);
        }
    }
}
