using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A region of the board: its shape is a polygon geometry relative to its placement.
    /// </summary>
    internal class CMP_Region : CMP_Primitive, ICMP_Region
    {
        public override string ObjectKind { get; } = "Region";

        public CMP_PolygonGeometry Geometry { get; } = new CMP_PolygonGeometry();

        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_PolygonGeometry GetGeometry() => Geometry;
    }
}
