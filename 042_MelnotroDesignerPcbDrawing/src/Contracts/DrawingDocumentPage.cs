// The drawing designer's own drawing page, which no file of the tree held: written from its callers in this part (its id,
// its number as people count and its sheet).

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DrawingDocumentPage
    {
        public int Id { get; set; }

        /// <summary>
        /// The page's number counted from 1.
        /// </summary>
        public int HumanlyIndex { get; set; } = 1;

        public SheetProperties SheetProperties { get; } = new SheetProperties();
    }
}
