/*
 * Base for adapters that present one drawing document item to the property editor as a drawing
 * primitive. The constructor gives the item's document to ChangeableObjectAdapter and keeps both
 * the item and its owning document adapter. It also hooks the document adapter's change events so
 * that document edits reach NotifyProperties, which sends a DrawingPrimitiveChangedMessage through
 * the item's document context. The imported services are filled by composition, not by the
 * constructor. The length converters read the document's current units on every call.
 */
using System.ComponentModel;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Common.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.ObjectProperties;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Converters;
using Melnotro.Designer.SystemDesign.UI.Messaging.Containers;
using Melnotro.Dxp.Interfaces.Editor;
using Melnotro.Infrastructure.Commands;
using Melnotro.Infrastructure.Interfaces;
using Melnotro.Infrastructure.Messaging;
using Melnotro.Infrastructure.ObjectPropertyAccession;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    /// <summary>
    /// Base object for the drawing object adapters
    /// </summary>
    public abstract class DrawingObjectAdapter : ChangeableObjectAdapter, IDrawingPrimitive
    {
        #region Imports

        /// <summary>
        /// Filled by composition. CorrectByGrid calls it, so it must be imported before any
        /// snapping is done.
        /// </summary>
        [Import]
        protected IGridSnappingSevice GridSnappingSevice { get; set; }

        [Import]
        protected IPrimitiveDefaultsService PrimitiveService { get; set; }

        [Import]
        protected IPropertyAccessorProvider PropertyAccessorProvider { get; set; }

        #endregion Imports

        #region Readonly

        /// <summary>
        /// Owning document adapter. It may be null, in which case the constructor subscribes to no
        /// events.
        /// </summary>
        protected readonly DrawingDocumentAdapter DrawingDocumentAdapter;

        #endregion Readonly

        /// <summary>
        /// Initializes a new instance of the <see cref="DrawingObjectAdapter"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="document">The document.</param>
        protected DrawingObjectAdapter(DrawingDocumentItem model, DrawingDocumentAdapter document)
            : base(model.Document)
        {
            Model = model;
            DrawingDocumentAdapter = document;
            if (document != null)
            {
                // Both events share one handler, so document property changes and option changes
                // each raise a primitive-changed message.
                // The handler holds the adapter weakly, so a discarded adapter can be collected while
                // the shared document lives on; the handler then unsubscribes itself on the next event.
                var weakAdapter = new System.WeakReference<DrawingObjectAdapter>(this);
                // Declared as null before the lambda is assigned, so that the lambda can refer to
                // itself when it unsubscribes.
                PropertyChangedEventHandler handler = null;
                handler = (sender, e) =>
                {
                    if (weakAdapter.TryGetTarget(out var adapter))
                    {
                        adapter.NotifyProperties(sender, e);
                    }
                    else
                    {
                        document.PropertyChanged -= handler;
                        document.DocumentOptionsChanged -= handler;
                    }
                };
                document.PropertyChanged += handler;
                document.DocumentOptionsChanged += handler;
            }
        }

        /// <summary>
        /// Set once in the constructor. The base initializer reads model.Document before this line
        /// runs, so a null model throws there.
        /// </summary>
        public DrawingDocumentItem Model { get; }

        /// <summary>
        /// Null when the item has no document, and NotifyProperties then sends nothing.
        /// </summary>
        private IDocumentContext DocumentContext => Model.Document?.Context;


        #region ISelectableObject Members

        /// <summary>
        /// Plain flag set from outside. GetSelectedState returns it unchanged.
        /// </summary>
        public bool IsSelected { get; set; }

        public IDrawingDocument GetGraphicalDocument() => DrawingDocumentAdapter;

        #endregion

        #region I<...>Primitive Members

        /// <inheritdoc />
        public int GetIdentity() => Model.Id;

        /// <inheritdoc />
        public bool GetSelectedState() => IsSelected;

        /// <summary>
        /// Each concrete adapter names its own primitive kind.
        /// </summary>
        public abstract ObjectType GetPrimitiveType();

        #endregion I<...>Primitive Members

        #region Converters

        /// <summary>
        /// Units are looked up on every call, so a change to the document's measurement system
        /// takes effect at once.
        /// </summary>
        protected double ConvertLengthToPoints(double length) => 
            PointsToLengthConverter.ConvertFrom(length, DrawingDocumentAdapter.GetDocumentUnits().GetMeasurementSystem());

        /// <summary>
        /// The reverse conversion also passes the document's dual tolerance precision, which is
        /// null when the item has no document.
        /// </summary>
        protected double ConvertPointsToLength(double points) =>
            PointsToLengthConverter.ConvertTo(points, DrawingDocumentAdapter.GetDocumentUnits().GetMeasurementSystem(), Model.Document ?.DocumentOptions.DualTolerancePrecision);

        #endregion Converters

        #region GridSnapping

        protected System.Windows.Point CorrectByGrid(System.Windows.Point sourcePoint, double gridSize, PageProperties sheetProperties) => GridSnappingSevice.GetPointOnGrid(sourcePoint, gridSize, sheetProperties);

        #endregion GridSnapping

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Checks the sender with document and sends the DrawingPrimitiveChanged message
        /// </summary>
        protected void NotifyProperties(object sender, PropertyChangedEventArgs e)
        {
            // The type test is exact, so only a DrawingDocument itself, and not a subclass, gets
            // the IsModified filter. A null sender or any other sender always sends the message.
            // For example, a DrawingDocument raising IsModified sends nothing, while the same
            // document raising any other property name sends one message.
            if (sender != null && sender.GetType() == typeof(DrawingDocument))
            {
                if (e.PropertyName != "IsModified")
                    DocumentContext?.SendMessage(new DrawingPrimitiveChangedMessage());
            }
            else
                DocumentContext?.SendMessage(new DrawingPrimitiveChangedMessage());
        }

        #endregion INotifyPropertyChanged Members
    }
}
