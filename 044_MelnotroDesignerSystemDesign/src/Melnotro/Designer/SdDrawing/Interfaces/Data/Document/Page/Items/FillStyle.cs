using System;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items
{
    // The system designer's own fill style (its colour and the hatch's angle, background, line thickness and spacing),
    // which no file of the tree held: written from its callers.
    public class FillStyle : ICloneable
    {
        public Color Color { get; set; }

        /// <summary>
        /// The hatch's angle, in degrees.
        /// </summary>
        public double Rotation { get; set; }

        public Color HatchBackColor { get; set; }

        public double HatchLineThickness { get; set; }

        public double HatchSpacingScale { get; set; }

        public FillStyle Clone() => (FillStyle)MemberwiseClone();

        object ICloneable.Clone() => Clone();
    }
}
