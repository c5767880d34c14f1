/*
 * Places a schematic component on a page at Location and derives its size from the component's own
 * bounds. Those bounds are computed on first use and cached until another component is assigned.
 * Rect and GetBounds both combine Location with the cached bounds, but only GetBounds adds the
 * bounds' offset. When a logical object is attached, the component's designator and comment text
 * are copied into it, and Comment then edits the logical copy.
 */
using System.Linq.Expressions;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.PlaceableComponents;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.PlaceableComponent;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Interfaces;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Properties;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Encapsulates a schematic component document item.
    /// </summary>
    public sealed class PlaceableComponentDocumentItem : BlockObjectDocumentItem<PlaceableComponent>, ILogicalDataHolder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PlaceableComponentDocumentItem"/> class.
        /// </summary>
        /// <param name="id">The item id.</param>
        public PlaceableComponentDocumentItem(int id)
            : base(id)
        {
            // Adds a behaviour that positions this component's properties.
            RegisterBehaviour(new PlaceableComponentPropertyPositionBehavior());
        }

        public Point Location
        {
            get => location;
            set => SetAndNotify(ref location, value);
        }

        /// <summary>
        /// Gets the referenced schematic component.
        /// </summary>
        /// <value>The schematic component.</value>
        public Rt_Schematic.ISch_Component SchComponent
        {
            get => schComponent;
            set
            {
                // Clears the cached bounds, so the next ComponentBounds read recomputes them for
                // the new component.
                SetAndNotify(ref schComponent, value);
                componentBounds = null;
            }
        }

        public Rect ComponentBounds
        {
            get
            {
                // Computed lazily by PlaceableComponentUtils.CalcRect and reused until
                // SchComponent changes.
                if (componentBounds == null)
                    componentBounds = PlaceableComponentUtils.CalcRect(SchComponent);

                return componentBounds.Value;
            }
        }

        public override Rect Rect
        {
            // Takes only the size from the component bounds and places it at Location. Setting
            // Rect moves Location to the given top-left corner and discards the given size.
            get => new Rect(Location, new Size(ComponentBounds.Width, ComponentBounds.Height));
            set => Location = value.TopLeft;
        }

        public override Rect GetBounds()
        {
            // Shifts the component bounds by Location. For Location (100,50) and component bounds
            // at (-10,-5) sized 40x20, this gives (90,45,40,20), while Rect gives (100,50,40,20).
            return new Rect(
                Location.X + ComponentBounds.Left,
                Location.Y + ComponentBounds.Top,
                ComponentBounds.Width,
                ComponentBounds.Height);
        }

        /// <summary>
        /// Get drawing item type for this document item.
        /// </summary>
        public override DrawingDocumentItemType ItemType
            => DrawingDocumentItemType.PlaceableComponent;

        /// <summary>
        /// Produces a clone of this item.
        /// </summary>
        /// <param name="document">The document the new item should be added to.</param>
        /// <returns>The clone.</returns>
        public override BlockObjectDocumentItem<PlaceableComponent> InternalCloneToDocument(DrawingDocument document)
        {
            // Gives the clone the result of SchComponent.Replicate() rather than the same
            // component reference, and a fresh id from the target document.
            return new PlaceableComponentDocumentItem(document.GenItemId())
            {
                SchComponent = (Rt_Schematic.ISch_Component)SchComponent.Replicate()
            };
        }

        protected override void SetLogicalObject(PlaceableComponent value)
        {
            // After the base stores the object, the designator and comment text are copied from
            // the schematic component, but only when both are present. Assigning SchComponent
            // later does not repeat this copy.
            base.SetLogicalObject(value);
            if (value != null && schComponent != null)
            {
                value.Designator = schComponent.GetState_SchDesignator().GetState_Text();
                value.Comment = schComponent.GetState_SchComment().GetState_Text();
            }
        }

        #region ILogicalDataHolder interface members
        BaseLogicalObject ILogicalDataHolder.LogicalObject
        {
            get { return LogicalObject; }
            // A value that is not a PlaceableComponent makes the cast throw InvalidCastException;
            // null passes through.
            set { LogicalObject = (PlaceableComponent)value; }
        }
        #endregion ILogicalDataHolder interface members

        /// <summary>
        /// Gets\sets component comment.
        /// </summary>
        [ObservableProperty]
        public string Comment
        {
            // Returns null without a logical object. The setter then ignores the assignment and
            // notifies only on a real change.
            get { return LogicalObject?.Comment; }
            set
            {
                if (LogicalObject == null || LogicalObject.Comment == value)
                    return;

                LogicalObject.Comment = value;
                OnPropertyChanged(nameof(Comment));
            }
        }


        #region Protected members


        /// <inheritdoc />
        protected override void RegisterPropertySources()
        {
            base.RegisterPropertySources();
            // Maps Comment to the property path built from this item's own Comment property.
            PropertySources.Add(nameof(Comment), new PropertySettings(
                nameof(Comment), ExpressionHelper.GetFullPropertyName(() => Comment), false));

        }
        #endregion Protected members

        #region Private members

        private Point location;
        private Rt_Schematic.ISch_Component schComponent;
        private Rect? componentBounds;
        #endregion Private members

    }
}
