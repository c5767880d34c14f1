// The drawing designer's own document options, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class DrawingDocumentOptions
    {
        /// <summary>
        /// Decimal places of the document's primary unit.
        /// </summary>
        public int PrimaryNominalPrecision { get; set; } = 3;
    }
}
