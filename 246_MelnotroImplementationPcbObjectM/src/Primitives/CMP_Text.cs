using System.Runtime.InteropServices;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A text of the board (or a component's designator or comment): its string and height.
    /// </summary>
    internal class CMP_Text : CMP_Primitive, ICMP_Text
    {
        public override string ObjectKind { get; } = "Text";

        public string Str { get; set; }

        public double Height { get; set; }

        protected override ICMP_Geometry ShapeGeometry => null;

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetStr() => Str;

        public void SetStr([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Str = argValue;
        }

        public double GetHeight() => Height;

        public void SetHeight([In] double argValue)
        {
            Height = argValue;
        }
    }
}
