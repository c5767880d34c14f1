/*
 * Contract for creating linked property items on a page's items host, either directly or as an
 * ICommand, optionally for a given primitive item type.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Infrastructure.Commands.Interfaces;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public interface ILinkedPropertyCreator
    {
        void Create<T>(DrawingDocumentPage page, T host) where T : ItemsHostDrawingDocumentItem;

        ICommand GetCreateLinkedPropertyCommand<T>(DrawingDocumentPage page, T host) where T : ItemsHostDrawingDocumentItem;

        ICommand GetCreateLinkedPropertyCommand<T>(DrawingDocumentPage page, T host, DrawingDocumentItemType primitiveType) where T : ItemsHostDrawingDocumentItem;

        /// <summary>
        /// Unlike the generic overloads, this one takes an id and a parent property name, accepts
        /// any drawing item as host, and returns the created item.
        /// </summary>
        LinkedPropertyDocumentItem Create(int id, DrawingDocumentItem host, string parentPropertyName);
    }
}
