using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A fill of the board: its shape is a rectangle geometry relative to its placement.
    /// </summary>
    internal class CMP_Fill : CMP_Primitive, ICMP_Fill
    {
        public override string ObjectKind { get; } = "Fill";

        public CMP_RectGeometry Geometry { get; } = new CMP_RectGeometry();

        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_RectGeometry GetGeometry() => Geometry;
    }
}
