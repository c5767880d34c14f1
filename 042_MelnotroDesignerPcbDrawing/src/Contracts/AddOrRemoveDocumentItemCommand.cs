// The drawing designer's own command that adds an item to a page or removes it, which no file of the tree held: written from
// its callers in this part (the commands service executes it).
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class AddOrRemoveDocumentItemCommand
    {
        public DrawingDocument Document { get; set; }

        /// <summary>
        /// True to add the item, false to remove it.
        /// </summary>
        public bool Add { get; set; }

        public DrawingDocumentItem Item { get; set; }

        public DrawingDocumentPage Page { get; set; }
    }
}
