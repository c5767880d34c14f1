// The drawing designer's own fill style, which no file of the tree held: written from its callers in this part. Styles of the
// same values are equal (the SVG document keeps one pattern for each distinct style).
using System;
using System.Windows.Media;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class FillStyle : IEquatable<FillStyle>
    {
        public Color Color { get; set; }

        public FillPattern Pattern { get; set; }

        public Color HatchBackColor { get; set; }

        public double HatchLineThickness { get; set; }

        public double HatchSpacingScale { get; set; } = 1.0;

        /// <summary>
        /// The hatch's rotation in degrees.
        /// </summary>
        public double Rotation { get; set; }

        public FillStyle Clone() => (FillStyle)MemberwiseClone();

        public bool Equals(FillStyle other)
        {
            return other != null && Color == other.Color && Pattern == other.Pattern && HatchBackColor == other.HatchBackColor
                && HatchLineThickness == other.HatchLineThickness && HatchSpacingScale == other.HatchSpacingScale && Rotation == other.Rotation;
        }

        public override bool Equals(object obj) => Equals(obj as FillStyle);

        public override int GetHashCode() => Color.GetHashCode() ^ ((int)Pattern * 397) ^ HatchSpacingScale.GetHashCode() ^ Rotation.GetHashCode();
    }
}
