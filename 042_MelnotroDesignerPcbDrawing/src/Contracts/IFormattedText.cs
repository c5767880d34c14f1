// The drawing designer's own laid out text, which no file of the tree held: written from its callers in this part.
using System.Collections.Generic;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface IFormattedText
    {
        IEnumerable<FormattedTextLineFragment> FormattedLines { get; }

        /// <summary>
        /// The distance from the top to the first line's baseline.
        /// </summary>
        double Baseline { get; }

        double Height { get; }
    }
}
