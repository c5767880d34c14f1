using System;

namespace Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items
{
    // The system designer's own arrow style of lines (the head's style, width and length, and the full length of the
    // arrow), which no file of the tree held: written from its callers.
    public class ArrowStyle : ICloneable
    {
        public ArrowHeadStyle HeadStyle { get; set; }

        public double Width { get; set; }

        public double Length { get; set; }

        public double FullLength { get; set; }

        public ArrowStyle Clone() => (ArrowStyle)MemberwiseClone();

        object ICloneable.Clone() => Clone();
    }
}
