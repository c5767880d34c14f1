using System;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items
{
    // The system designer's own fill style, which no file of the tree held: written from its callers.
    public class FillStyle : ICloneable
    {
        public Color Color { get; set; }

        public FillPattern Pattern { get; set; }

        public object Clone() => MemberwiseClone();
    }
}
