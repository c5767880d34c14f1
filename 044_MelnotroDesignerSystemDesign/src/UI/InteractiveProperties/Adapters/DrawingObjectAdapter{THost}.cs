/*
 * Base for adapters of items that host linked properties; it keeps the item as a typed Model and
 * builds linked-property sources for it. GetLinkedProperty asks a host item for a linked property
 * by name. GetLinkedPropertySource wraps such an item in a LinkedPropertySourceAdapter, and the
 * composition service satisfies that adapter's imports before it is returned. A null item yields
 * the shared EmptyAdapter of the matching generic type instead.
 */
using System.ComponentModel.Composition;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.Common.Composition;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document.Settings;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.UI.Graphics.Cursors;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Collections;
using Melnotro.Designer.SystemDesign.UI.Messaging.InteractiveProperties.Converters;
using Melnotro.Dxp.Interfaces;
using Melnotro.Infrastructure.Commands;
using Melnotro.Infrastructure.Helpers;
using Rt_SystemDesign;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public abstract class DrawingObjectAdapter<THost> : DrawingObjectAdapter 
        where THost : ItemsHostDrawingDocumentItem
    {
        /// <summary>
        /// Gets the model.
        /// </summary>
        protected THost Model { get; set; }

        protected DrawingObjectAdapter(THost model, DrawingDocumentAdapter document) : base(model, document)
        {
            Model = model;
        }

       protected ILinkedPropertySource GetLinkedPropertySource(LinkedPropertyDocumentItem propertyDocumentItem)
        {
            // EmptyAdapter is shared, so no composition runs for a missing property.
            if (propertyDocumentItem == null)
                return LinkedPropertySourceAdapter<THost, THost>.EmptyAdapter;
            var source = new LinkedPropertySourceAdapter<THost, THost>(propertyDocumentItem);
            // The adapter is created with new, so its imports are filled here before any caller
            // uses it.
            ComponentCompositionService.SatisfyImportsOnce(source);
            return source;
        }

        /// <summary>
        /// Same as the overload above, except that the adapter's second type argument is TSource
        /// instead of THost.
        /// </summary>
        protected ILinkedPropertySource GetLinkedPropertySource<TSource>(LinkedPropertyDocumentItem propertyDocumentItem) where TSource: class
        {
            if (propertyDocumentItem == null)
                return LinkedPropertySourceAdapter<THost, TSource>.EmptyAdapter;
            var source = new LinkedPropertySourceAdapter<THost, TSource>(propertyDocumentItem);
            ComponentCompositionService.SatisfyImportsOnce(source);
            return source;
        }

        protected LinkedPropertyDocumentItem GetLinkedProperty<TSource>(TSource source, string propertyName)  where TSource : ItemsHostDrawingDocumentItem
        {
            // Needs a non-null source; the host item itself does the lookup by name.
            return source.GetLinkedProperty(propertyName);
        }

        protected LinkedPropertyDocumentItem GetLinkedProperty(string propertyName)
        {
            return GetLinkedProperty(Model, propertyName);
        }
    }
}
