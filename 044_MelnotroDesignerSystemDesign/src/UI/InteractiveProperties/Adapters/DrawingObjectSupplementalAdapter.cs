/*
 * Base for adapters that edit objects belonging to a host drawing item rather than the item
 * itself. It keeps the host and passes the host's document, or null for a null host, to
 * ChangeableObjectAdapter. Both ExecutePropertyChangeCommand overloads add that host when they
 * forward to the base command, so every change is issued against the host item.
 */
using System;
using System.Linq.Expressions;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Infrastructure.Commands;

namespace Melnotro.Designer.SystemDesign.UI.InteractiveProperties.Adapters
{
    public abstract class DrawingObjectSupplementalAdapter<T> : ChangeableObjectAdapter
    {
        private readonly ItemsHostDrawingDocumentItem host;

        protected DrawingObjectSupplementalAdapter(ItemsHostDrawingDocumentItem host) : base(host?.Document)
        {
            this.host = host;
        }

        protected void ExecutePropertyChangeCommand<TParam>(T source, Expression<Func<T, TParam>> projection, TParam value,
            DrawingDocumentItemType? itemType = null)
        {
            ExecutePropertyChangeCommand(host, source, projection, value, itemType);
        }

        protected void ExecutePropertyChangeCommand<TSource, TParam>(TSource source, Expression<Func<TSource, TParam>> projection, TParam value,
             DrawingDocumentItemType? itemType = null)
        {
            ExecutePropertyChangeCommand(host, source, projection, value, itemType);
        }
    }
}
