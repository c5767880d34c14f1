/*
 * Adds or removes one item on a drawing page as a collection property-change command. The base
 * class receives the page, the property name "Items", the page's current Items collection, the
 * item and the operation. The two overrides perform the actual mutation by calling Add or Remove
 * on the page. The Document, DocumentItem and Page properties only give typed names to what the
 * base stores.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Messages.Changes;
using Melnotro.Infrastructure.Commands.Types;
using System.Collections.Generic;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class AddOrRemoveDocumentItemCommand : PropertyChangeCollectionCommand<DrawingDocumentPage, IEnumerable<DrawingDocumentItem>, DrawingDocumentItem>
    {
        public AddOrRemoveDocumentItemCommand(DrawingDocumentPage page, DrawingDocumentItem item, AddOrRemoveOperation operation) :
            base (page, "Items", page.Items, item, operation)
        {
        }
        
        /// <summary>
        /// Derived through the page, so it reflects whatever document the page belongs to when
        /// read.
        /// </summary>
        public DrawingDocument Document => Page.Document;
        public DrawingDocumentItem DocumentItem => Item;
        public DrawingDocumentPage Page => TypedObj;

        protected override void DoAdd()
        {
            Page.Add(DocumentItem);
        }

        protected override void DoRemove()
        {
            Page.Remove(DocumentItem);
        }
    }
}
