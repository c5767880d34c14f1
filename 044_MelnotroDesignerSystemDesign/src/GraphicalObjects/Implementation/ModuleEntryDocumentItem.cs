/*
 * Models an entry drawn on one side of its parent item. Its place comes from the parent's bounds,
 * the docked side and an Offset. Location picks a parent corner, with a centring shift when the
 * parent is a connection, and GetBounds pairs it with a fixed size that depends on the side. The
 * pin point and the dock point are offsets from those bounds. Both are cached in fields that are
 * recomputed when EntryPinPoint or DockParentPoint is read and in InvalidateVisual, while
 * LinkedPropertySnapPoints reads the dock-point cache directly. Entry type, system flag and
 * designator come from the attached ModuleEntry, and connection and drop visuals come from the
 * drag-drop behaviour registered in the constructor.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.ModuleEntries;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Validations;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Validations.Rules;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Implementation.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Entries;
using Melnotro.Designer.SystemDesign.LogicalObjects.Helpers;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Helpers;
using Rt_SystemDesign;
using FillStyle = Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.FillStyle;
using LineStyle = Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles.LineStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Represents entry on part schematic diagram.
    /// </summary>
    public sealed class ModuleEntryDocumentItem : ItemsHostDrawingDocumentItem, ILogicalDataHolder, ICommentableDocumentItem
    {
        /// <summary>
        /// Cached pin position, rewritten by CalculateEntryPinPoint whenever EntryPinPoint is read
        /// and in InvalidateVisual.
        /// </summary>
        private Point entryPinPoint;              
        private Dock dockedToModuleSide;
        /// <summary>
        /// Cached dock point, rewritten by CalculateDockParentPoint; LinkedPropertySnapPoints
        /// returns it without recomputing it.
        /// </summary>
        private Point dockParentPoint;            
        private FillStyle fillStyle;              
        private LineStyle lineStyle;              
        private ModuleEntry logicalObject;        
        private Vector offset;                    

        private readonly ModuleEntryDragDropBehavior dragDropBehavior;
        /// <summary>
        /// Backing values for EntryType and IsSystem, used only while LogicalObject is null; once a
        /// logical object is attached they are neither read nor copied to it.
        /// </summary>
        private EntryType entryType;
        private bool isSystem;
        private bool isInlineConnection;

        public ModuleEntryDocumentItem(int id)
            : base(id)
        {
            RegisterValidations();
            RegisterBehaviour(new DelayBehaviour());
            RegisterBehaviour(new ModuleEntryPropertyPositionBehavior());
            RegisterBehaviour(ColliderBehaviourFactory.CreateColliderBehaviour(this));
            // Kept in a field because IsEntryClose, IsVisualAccepted and IsVisualEntered read this
            // behaviour's drag state.
            RegisterBehaviour(dragDropBehavior = new ModuleEntryDragDropBehavior());
            RegisterPropertySources();
        }

        /// <summary>
        /// Gets the position of module entry point. Pin of signal defines the wiring point of signals entries. 
        /// </summary>
        /// <value>The pin position.</value>
        public Point EntryPinPoint
        {
            get
            {
                // Recomputed on every read, so the result follows the current parent bounds, side
                // and Offset without waiting for InvalidateVisual.
                CalculateEntryPinPoint();
                return entryPinPoint;
            }
        }

        public EntryType EntryType
        {
            // With no logical object the local field is returned; a value set before attaching the
            // logical object is no longer visible after attaching it unless the logical object
            // holds the same value.
            get => LogicalObject?.EntryType ?? entryType;
            set
            {
                if (LogicalObject != null)
                {
                    LogicalObject.EntryType = value;
                }
                else
                {
                    entryType = value;
                }

                OnPropertyChanged(nameof(EntryType));
            }
        }

        /// <summary>
        /// Gets or sets the inline connection visual.
        /// </summary>
        /// <value>The inline connection visual.</value>
        public bool IsInlineConnection
        {
            get => isInlineConnection;
            set
            {
                isInlineConnection = value;
                OnPropertyChanged(nameof(IsInlineConnection));
            }
        }

        [ObservableProperty]
        public string Designator
        {
            // Both accessors dereference LogicalObject, so it must be set first; the setter writes
            // DefinedDesignator, a different member from the Designator that the getter reads.
            get => LogicalObject.Designator;
            set
            {
                LogicalObject.DefinedDesignator = value;
            }
        }

        /// <summary>
        /// Gets or sets the side which the entry is docked to.
        /// </summary>
        public Dock DockedToModuleSide
        {
            get => dockedToModuleSide;
            set
            {
                this.SetAndNotify(ref dockedToModuleSide, value);
            }
        }

        /// <summary>
        /// Gets docking point with parent.
        /// </summary>
        public Point DockParentPoint
        {
            get
            {
                CalculateDockParentPoint();
                return dockParentPoint;
            }
        }

        /// <summary>
        /// Gets or sets the fill style.
        /// </summary>
        /// <value>The fill style.</value>
        [ObservableProperty]
        public FillStyle FillStyle
        {
            get => fillStyle;
            set
            {
                this.SetAndNotify(ref fillStyle, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this Entry is connected to an other.
        /// </summary>
        /// <value><c>true</c> if this Entry is connected to an other; otherwise, <c>false</c>.</value>
        public bool IsEntryClose
        {
            get
            {
                // While a drop is in progress, the drag behaviour's visual state replaces the real
                // connection state, so the entry shows the result the drop would have.
                if (dragDropBehavior.IsBeginDropping)
                {
                    return dragDropBehavior.IsVisualDropped;
                }
                return LogicalObject != null && EntryHelper.IsConnected(LogicalObject);
            }
        }

        public bool IsSystem
        {
            get => LogicalObject?.IsSystem ?? isSystem;
            set
            {
                if (LogicalObject != null)
                {
                    LogicalObject.IsSystem = value;
                }
                else
                {
                    isSystem = value;
                }

                OnPropertyChanged(nameof(IsSystem));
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
                return DrawingDocumentItemType.ModuleEntry;
            }
        }

        /// <summary>
        /// Gets or sets the line style.
        /// </summary>
        /// <value>The line style.</value>
        [ObservableProperty]
        public LineStyle LineStyle
        {
            get
            {
                ActualizeLineStyle(lineStyle);
                return lineStyle;
            }
            set
            {
                this.SetAndNotify(ref lineStyle, value);
            }
        }

        /// <summary>
        /// Points at which linked <see cref="LinkedPropertyGroupType.Pins" /> properties for this instance will be placed.
        /// </summary>
        /// <value>The linked property snap points.</value>
        public override IEnumerable<Point> LinkedPropertySnapPoints
        {
            get
            {
                // Returns the cached dock point as it was last calculated, not a fresh one.
                return new[]
                {
                    dockParentPoint
                };
            }
        }

        public Point Location
        {
            get
            {
                // With no parent the default Rect is used, so every corner is at the origin and
                // the location equals Offset.
                var parentBounds = Parent?.GetBounds() ?? default;

                if (Parent?.ItemType == DrawingDocumentItemType.Connection)
                {
                    // For a connection parent the entry is centred across the point: for example a
                    // parent TopLeft of (100,50), an Offset of (5,0) and a horizontal height of 20
                    // give (100,50)+(5,0)+(0,-10) = (105,40).
                    return DockedToModuleSide is Dock.Left or Dock.Right ?
                        parentBounds.TopLeft + Offset + new Vector(0, -RenderingDefaults.ModuleEntry.HorizontalSize.Height / 2) :
                        parentBounds.BottomLeft + Offset + new Vector(-RenderingDefaults.ModuleEntry.VerticalSize.Width / 2, 0);
                }

                // For other parents, Offset is measured from the parent's BottomRight on the
                // Bottom and Right sides and from its TopLeft otherwise.
                return DockedToModuleSide is Dock.Bottom or Dock.Right ?
                    parentBounds.BottomRight + Offset :
                    parentBounds.TopLeft + Offset;
            }
        }

        /// <summary>
        /// Gets form logical object.
        /// </summary>
        /// <value>The logical object.</value>
        public ModuleEntry LogicalObject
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
        /// Gets or sets the offset.
        /// </summary>
        /// <value>The offset.</value>
        public Vector Offset
        {
            get
            {
                return offset;
            }
            set
            {
                this.SetAndNotify(ref offset, value);
            }
        }

        /// <summary>
        /// Gets the part designators.
        /// </summary>
        public string PartDesignators
        {
            get
            {
                return ComponentHelper.GetComponentsDesignators(Parts, null);
            }
        }

        /// <summary>
        /// Parts and PartDesignators are resolved from the logical object on each read; nothing is
        /// cached here.
        /// </summary>
        public IEnumerable<Component> Parts => EntryHelper.GetParts(LogicalObject);

        /// <summary>
        /// Gets the size.
        /// </summary>
        /// <value>The size.</value>
        public Size Size
        {
            get
            {
                // Any side other than Left or Right, including values outside the four sides, gets
                // the vertical size.
                if (DockedToModuleSide != Dock.Left && DockedToModuleSide != Dock.Right)
                {
                    return RenderingDefaults.ModuleEntry.VerticalSize;
                }

                return RenderingDefaults.ModuleEntry.HorizontalSize;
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
                // A non-null value that is not a ModuleEntry throws InvalidCastException; null is
                // stored as is.
                LogicalObject = (ModuleEntry)value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visual accepted.
        /// </summary>
        /// <value><c>true</c> if this instance is visual accepted; otherwise, <c>false</c>.</value>
        public bool IsVisualAccepted => dragDropBehavior.IsVisualAccepted;

        /// <summary>
        /// Gets a value indicating whether this instance is visual entered.
        /// </summary>
        /// <value><c>true</c> if this instance is visual entered; otherwise, <c>false</c>.</value>
        public bool IsVisualEntered => dragDropBehavior.IsVisualEntered;

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The clone gets a new id from the target document and the same Parent reference; no
            // logical object is assigned to it.
            return new ModuleEntryDocumentItem(document.GenItemId())
            {
                Document = document,
                Offset = Offset,
                DockedToModuleSide = DockedToModuleSide,
                LineStyle = LineStyle.Clone(),
                FillStyle = FillStyle.Clone(),
                Parent = Parent
            };
        }

        public override Rect GetBounds()
        {
            return new Rect(Location, Size);
        }

        public override Rect GetMaximumBounds()
        {
            // The maximum extent includes the open-end area beyond the entry, not just its drawn
            // bounds.
            return GetBoundsWithOpenEnd();
        }

        /// <summary>
        /// Extends the bounds by the open-end margin plus the open-end size on the docked side: for
        /// example a 20×10 Right-docked entry with margin 2 and a 6-wide open end gives 28×10 at
        /// the same top-left.
        /// </summary>
        public Rect GetBoundsWithOpenEnd()
        {
            double width;
            double height;
            var openEndDefaults = RenderingDefaults.ModuleEntry.OpenEnd;          
            var location = GetBounds();
            if ((DockedToModuleSide == Dock.Bottom) || (DockedToModuleSide == Dock.Top))
            {
                width = Size.Width;
                height = Size.Height + openEndDefaults.Marging + openEndDefaults.Size.Height;
            }
            else
            {
                width = Size.Width + openEndDefaults.Marging + openEndDefaults.Size.Width;
                height = Size.Height;
            }

            var resultLocation = location.TopLeft;
            // Only Top and Left move the origin, because those extensions grow toward smaller
            // coordinates; Bottom and Right only grow height or width.
            if (DockedToModuleSide == Dock.Top)
            {
                resultLocation.Offset(0, -openEndDefaults.Marging - openEndDefaults.Size.Height);
            }
            if (DockedToModuleSide == Dock.Left)
            {
                resultLocation.Offset(-openEndDefaults.Marging - openEndDefaults.Size.Width, 0);
            }

            return new Rect(resultLocation, new Size(width, height));
        }

        /// <summary>
        /// Gets the direction from which the port was viewed.
        /// </summary>
        /// <param name="lookFrom">The look from.</param>
        public Vector GetDirection(Point lookFrom)
        {
            // The lookFrom argument is ignored; the result depends only on the docked side, and
            // any side outside the four gives Vectors.Empty.
            switch (dockedToModuleSide)
            {
                case Dock.Bottom:
                    return Vectors.Up;
                case Dock.Left:
                    return Vectors.Left;
                case Dock.Top:
                    return Vectors.Down;
                case Dock.Right:
                    return Vectors.Right;
                default:
                    return Vectors.Empty;
            }
        }

        public Point? GetObservablePoint(Point lookFrom)
        {
            // Always returns the freshly computed pin point, whatever point it is viewed from.
            return EntryPinPoint;
        }

        public override void InvalidateVisual()
        {
            // Both cached points are refreshed before the linked-property children are invalidated
            // and before Location is announced, so LinkedPropertySnapPoints already returns the
            // new dock point.
            CalculateDockParentPoint();
            CalculateEntryPinPoint();
            InvalidateChildren(DrawingDocumentItemType.LinkedProperty);
            OnPropertyChanged(nameof(Location));
            Validate();
        }

        /// <summary>
        /// Registers the properties that can be shown in UI.
        /// </summary>
        protected override void RegisterPropertySources()
        {
            // Publishes Designator as a displayable property in the designator colour and group,
            // keyed by its name.
            PropertySources.Add(nameof(Designator), 
                new PropertySettings(ExpressionHelper.GetFullPropertyName(() => Designator), true)
                {
                    Color = RenderingDefaults.ModuleEntry.DesignatorColor,
                    GroupType = LinkedPropertyGroupType.Designator
                });
        }

        /// <summary>
        /// Null while no logical object is attached.
        /// </summary>
        int? ICommentableDocumentItem.PersistentId => LogicalObject?.Id;

        Rect ICommentableDocumentItem.GetArea()
        {
            return GetBounds();
        }

        Point? ICommentableDocumentItem.GetCommentMarkDefaultPosition()
        {
            var bounds = GetBounds();
            // The comment mark sits at bottom-left for Left, top-right for Top, and bottom-right
            // for every other side.
            return DockedToModuleSide switch
            {
                Dock.Left => bounds.BottomLeft,
                Dock.Top => bounds.TopRight,
                _ => bounds.BottomRight
            };
        }

        /// <summary>
        /// Calculates the entry pin point.
        /// </summary>
        private void CalculateEntryPinPoint()
        {
            // Places the pin at the centre of the open-end box that GetBoundsWithOpenEnd adds: for
            // a Right entry at (0,0) sized 20×10, with margin 2 and an open end 6 wide, the pin is
            // (0+20+2+3, 5) = (25,5).
            var location = GetBounds();
            entryPinPoint = location.TopLeft;
            double offsetX = 0;
            double offsetY = 0;
            switch (DockedToModuleSide)
            {
                case Dock.Right:
                    offsetX = Size.Width + RenderingDefaults.ModuleEntry.OpenEnd.Marging +
                              RenderingDefaults.ModuleEntry.OpenEnd.Size.Width / 2;
                    offsetY = Size.Height / 2;
                    break;

                case Dock.Left:
                    offsetX = -RenderingDefaults.ModuleEntry.OpenEnd.Marging -
                              RenderingDefaults.ModuleEntry.OpenEnd.Size.Width / 2;
                    offsetY = Size.Height / 2;
                    break;

                case Dock.Top:
                    // Top starts from the bottom edge, so subtracting Size.Height first returns to
                    // the top edge before stepping outward by the margin and half the open-end
                    // height.
                    entryPinPoint = location.BottomLeft;
                    offsetX = Size.Width / 2;
                    offsetY = -Size.Height - RenderingDefaults.ModuleEntry.OpenEnd.Marging -
                              RenderingDefaults.ModuleEntry.OpenEnd.Size.Height / 2;
                    break;

                case Dock.Bottom:
                    offsetX = Size.Width / 2;
                    offsetY = +Size.Height + RenderingDefaults.ModuleEntry.OpenEnd.Marging +
                              RenderingDefaults.ModuleEntry.OpenEnd.Size.Height / 2;
                    break;
            }

            entryPinPoint.Offset(offsetX, offsetY);
        }
        /// <summary>
        /// Puts the dock point at the middle of the edge opposite the open end, for example the
        /// left edge's midpoint for a Right-docked entry.
        /// </summary>
        private void CalculateDockParentPoint()
        {
            var location = GetBounds();
            dockParentPoint = location.TopLeft;

            switch (DockedToModuleSide)
            {
                case Dock.Right:
                    dockParentPoint.Offset(0, Size.Height / 2);
                    break;

                case Dock.Left:
                    dockParentPoint.Offset(Size.Width, Size.Height / 2);
                    break;

                case Dock.Top:
                    dockParentPoint.Offset(Size.Width / 2, Size.Height);
                    break;

                case Dock.Bottom:
                    dockParentPoint.Offset(Size.Width / 2, 0);
                    break;
            }
        }

        private void RegisterValidations()
        {
            // Two rules are checked against Offset; the third reports a null Parent under the
            // Parent property name.
            Rules.Add(new NeighborhoodIntersectionsRule(nameof(Offset), DrawingDocumentItemType.ModuleEntry));
            Rules.Add(new EntryVertexRestrictionRule(nameof(Offset)));
            Rules.Add(new DelegateRule<DrawingDocumentItem>(nameof(Parent),  "Parent is null or empty", item => item.Parent != null));
        }
    }
}
