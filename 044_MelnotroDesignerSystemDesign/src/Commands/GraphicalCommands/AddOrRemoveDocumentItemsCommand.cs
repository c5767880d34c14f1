/*
 * Adds or removes a whole array of items on a drawing page in one undoable step. Execute performs
 * the requested operation and Rollback performs the opposite one. For example, an Add is undone by
 * removing the same array. Both directions hand the entire array to the page in a single call
 * rather than looping per item. The page, items and operation are fixed at construction, so the
 * same command can be executed and rolled back repeatedly. An operation value other than Add or
 * Remove makes both methods do nothing.
 */
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Infrastructure.Commands.Implementation;
using Melnotro.Infrastructure.Commands.Types;

namespace Melnotro.Designer.SystemDesign.Commands.GraphicalCommands
{
    public class AddOrRemoveDocumentItemsCommand : CommandBase
    {
        private readonly DrawingDocumentPage page;
        private readonly DrawingDocumentItem[] items;
        private readonly AddOrRemoveOperation operation;

        public AddOrRemoveDocumentItemsCommand(DrawingDocumentPage page, DrawingDocumentItem[] items, AddOrRemoveOperation operation)
        {  
            this.page = page;
            this.items = items;
            this.operation = operation;
        }

        public DrawingDocumentPage Page => page;
        public DrawingDocument Document => Page.Document;


        /// <summary>
        /// Passes the entire array to the page in one call, and DoRemove below does the same.
        /// </summary>
        protected void DoAdd() => page.Add(items);
        protected void DoRemove() => page.Remove(items);

        public override void Execute()
        {
            switch (operation)
            {
                case AddOrRemoveOperation.Add:
                    DoAdd();
                    break;
                case AddOrRemoveOperation.Remove:
                    DoRemove();
                    break;
            }
        }

        /// <summary>
        /// Mirrors Execute: Add is undone by DoRemove and Remove by DoAdd.
        /// </summary>
        public override void Rollback()
        {
            switch (operation)
            {
                case AddOrRemoveOperation.Add:
                    DoRemove();
                    break;
                case AddOrRemoveOperation.Remove:
                    DoAdd();
                    break;
            }
        }
    }
}
