/*
 * Base for module blocks on a page that carries fill and line styles and a corner used for
 * rotation. Title reads and writes the logical object's title and is also registered as a property
 * source. Each subclass creates a blank instance with a fresh id in InternalCloneToDocument.
 * CloneToDocument then copies the rectangle and clones of both styles onto that instance.
 */
using System.Linq.Expressions;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Collision;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Modules;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.ModuleEntries;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Behaviours.Special;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Properties;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    /// <summary>
    /// Abstract class that represents high level module of system.  
    /// </summary>
    public abstract class ModuleBaseDocumentItem<T> : BlockObjectDocumentItem<T>,
        ILineStyleHolder where T : ModuleBase
    {
        /// <summary>
        /// Registers collision, resize, property-position and entry-position behaviours for the
        /// module.
        /// </summary>
        protected ModuleBaseDocumentItem(int id)
            : base(id)
        {
            RegisterBehaviour(ColliderBehaviourFactory.CreateColliderBehaviour(this));
            RegisterBehaviour(new ModuleResizeBehaviour());
            RegisterBehaviour(new ModulePropertyPositionBehavior<T>());
            RegisterBehaviour(new ModuleEntryPositionBehavior<T>());
        }

        public int? RotationPointIndex { get; set; }

        /// <summary>
        /// Gets Filling Style.
        /// </summary>
        [ObservableProperty]
        public FillStyle FillStyle
        {
            get => fillStyle;
            set => SetAndNotify(ref fillStyle, value);
        }

        /// <summary>
        /// Gets Line Style.
        /// </summary>
        [ObservableProperty]
        public LineStyle LineStyle
        {
            get
            {
                // Passes the stored style to ActualizeLineStyle before returning it, on every
                // read.
                ActualizeLineStyle(lineStyle);
                return lineStyle;
            }

            set => SetAndNotify(ref lineStyle, value);
        }

        /// <summary>
        /// Represent title of this module.
        /// </summary>
        [ObservableProperty]
        public string Title
        {
            get => LogicalObject.Title;
            set
            {
                // Writes through to the logical object and notifies only when the title actually
                // changes.
                if (LogicalObject.Title == value)
                    return;
                LogicalObject.Title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public override DrawingDocumentItem CloneToDocument(DrawingDocument document)
        {
            // The subclass builds the new instance. This method attaches it to the target document
            // and gives it the same Rect, plus cloned line and fill styles so the copies can be
            // restyled on their own.
            var item = (ModuleBaseDocumentItem<T>)InternalCloneToDocument(document);
            item.Document = document;
            item.Rect = Rect;
            item.LineStyle = LineStyle.Clone();
            item.FillStyle = FillStyle.Clone();

            return item;
        }

        public Point? GetRotationPoint()
        {
            // Without an index there is no rotation point.
            if (RotationPointIndex == null)
                return null;

            // Indexes run counter-clockwise from the top-left: 0 top-left, 1 bottom-left, 2
            // bottom-right. Any other value, such as 3 or -1, gives top-right.
            switch (RotationPointIndex)
            {
                case 0:
                    // Reads the Rect property, which holds the module's current bounds.
                    return Rect.TopLeft;
                case 1:
                    return Rect.BottomLeft;
                case 2:
                    return Rect.BottomRight;
                default:
                    return Rect.TopRight;
            }
        }
        
        #region Protected methods
        /// <inheritdoc />
        protected override void RegisterPropertySources()
        {
            base.RegisterPropertySources();
            // Maps Title to the property path built from LogicalObject.Title.
            PropertySources.Add(nameof(Title), new PropertySettings(
                nameof(Title), ExpressionHelper.GetFullPropertyName(() => LogicalObject.Title), false));
        }
        #endregion // Protected methods

        #region Private fields

        private FillStyle fillStyle;
        private LineStyle lineStyle;
        private Rect rect;
        #endregion // Private fields
    }
}
