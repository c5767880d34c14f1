// The drawing designer's own sheet properties, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class SheetProperties
    {
        /// <summary>
        /// The sheet's size in points.
        /// </summary>
        public Size Size { get; set; }
    }
}
