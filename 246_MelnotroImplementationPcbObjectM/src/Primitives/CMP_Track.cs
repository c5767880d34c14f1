using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A track of the board: its shape is a segment geometry relative to its placement.
    /// </summary>
    internal class CMP_Track : CMP_Primitive, ICMP_Track
    {
        public override string ObjectKind { get; } = "Track";

        public CMP_SegmentGeometry Geometry { get; } = new CMP_SegmentGeometry();

        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_SegmentGeometry GetGeometry() => Geometry;
    }
}
