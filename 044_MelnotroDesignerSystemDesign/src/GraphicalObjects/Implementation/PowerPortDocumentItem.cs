/*
 * Models a rectangular power-port item with a pin size, an orthogonal rotation, a clipping flag
 * and a line style. Each setter raises a change notification only when the value actually changes.
 * As a drag-drop host it accepts only connection items in Enter and BeginDrop. As an observable
 * point it always faces Vectors.Up and exposes the bottom-centre of Rect. Because lookFrom is
 * ignored, Direction and ObservablePoint simply pass a fixed origin point.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Represents a power port on diagram.
    /// </summary>
    public class PowerPortDocumentItem : RectangularDrawingDocumentItem, ILogicalDataHolder, IDragDropHost, IObservablePoint
    {
        /// <summary>
        /// Given as lookFrom by Direction and ObservablePoint; the methods they call do not use it.
        /// </summary>
        private static readonly Point EmptyPoint = new(0, 0);
        private bool clipToBounds;
        /// <summary>
        /// Each instance starts with its own style in the default geometry colour; CloneToDocument
        /// copies the style through LineStyle.Clone() instead of using this default.
        /// </summary>
        private LineStyle lineStyle = new()
        {
            Color = RenderingDefaults.DefaultGeometryColor,
            ThicknessPresetId = 3,
            DashPatternPresetId = 0
        };
        private PowerPort logicalObject;
        private double pinSize;
        private OrthogonalRotation rotation;

        public PowerPortDocumentItem(int id)
            : base(id)
        {
        }

        public Vector Direction => GetDirection(EmptyPoint);

        public Point? ObservablePoint => GetObservablePoint(EmptyPoint);

        /// <summary>
        /// Gets or sets the clip to bounds.
        /// </summary>
        /// <value>The clip to bounds.</value>
        public bool ClipToBounds
        {
            get => clipToBounds;
            set
            {
                if (clipToBounds == value)
                {
                    return;
                }

                clipToBounds = value;
                OnPropertyChanged(nameof(ClipToBounds));
            }
        }

        /// <summary>
        /// Gets the type of the item.
        /// </summary>
        /// <value>The type of the item.</value>
        public override DrawingDocumentItemType ItemType
        {
            get
            {
                return DrawingDocumentItemType.PowerPort;
            }
        }

        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        /// <value>The line style.</value>
        public LineStyle LineStyle
        {
            get
            {
                // The stored style passes through the base class's ActualizeLineStyle before it is
                // returned, and that happens on every read.
                ActualizeLineStyle(lineStyle);
                return lineStyle;
            }
            set
            {
                if (lineStyle == value)
                {
                    return;
                }

                lineStyle = value;
                OnPropertyChanged(nameof(LineStyle));
            }
        }

        /// <summary>
        /// Gets the logical object.
        /// </summary>
        /// <value>The logical object.</value>
        public PowerPort LogicalObject
        {
            get
            {
                return logicalObject;
            }
            set
            {
                logicalObject = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the pin.
        /// </summary>
        /// <value>The size of the pin.</value>
        public double PinSize
        {
            get => pinSize;
            set
            {
                // Changes smaller than 0.01 are ignored without notification: for example, setting
                // 5.005 over 5.0 keeps 5.0.
                if (System.Math.Abs(pinSize - value) < 0.01)
                {
                    return;
                }

                pinSize = value;
                OnPropertyChanged(nameof(PinSize));
            }
        }

        /// <summary>
        /// Gets or sets the rotation.
        /// </summary>
        /// <value>The rotation.</value>
        public OrthogonalRotation Rotation
        {
            get => rotation;
            set
            {
                if (rotation == value)
                {
                    return;
                }

                rotation = value;
                OnPropertyChanged(nameof(Rotation));
            }
        }

        BaseLogicalObject ILogicalDataHolder.LogicalObject
        {
            get
            {
                return LogicalObject;
            }
            set
            {
                // A non-null value that is not a PowerPort throws InvalidCastException.
                LogicalObject = (PowerPort)value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is accept actual item for "drop" or not.
        /// </summary>
        /// <value><c>true</c> if this instance is accepted; otherwise, <c>false</c>.</value>
        public bool IsVisualAccepted { get; }

        public bool IsVisualEntered { get; }

        public bool BeginDrop(DrawingDocumentItem item, bool isConnected)
        {
            // Only the item's type decides acceptance; isConnected is not consulted.
            return item is ConnectionDocumentItem;
        }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The clone gets a new id from the target document and copies the geometry and style
            // settings; no logical object is assigned to it.
            return new PowerPortDocumentItem(document.GenItemId())
            {
                Document = document, 
                Rect = Rect, 
                PinSize = PinSize, 
                LineStyle = LineStyle.Clone(), 
                Rotation = Rotation, 
                ClipToBounds = ClipToBounds
            };
        }

        public void EndDrop(DrawingDocumentItem item, bool cancel)
        {
        }

        public bool Enter(DrawingDocumentItem item)
        {
            return item is ConnectionDocumentItem;
        }

        public Vector GetDirection(Point lookFrom)
        {
            return Vectors.Up;
        }

        public Point? GetObservablePoint(Point lookFrom)
        {
            // The bottom-centre of Rect: for example, Rect (10,20,40,30) gives (30,50).
            return new Point((Rect.X + (Rect.Width / 2)), Rect.Bottom);
        }

        public void Leave(DrawingDocumentItem item)
        {
        }

    }
}
