using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// An arc of the board: its shape is an arc geometry relative to its placement.
    /// </summary>
    internal class CMP_Arc : CMP_Primitive, ICMP_Arc
    {
        public override string ObjectKind { get; } = "Arc";

        public CMP_ArcGeometry Geometry { get; } = new CMP_ArcGeometry();

        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ArcGeometry GetGeometry() => Geometry;
    }
}
