/*
 * A polygon pour as a group with a settable name and one curved polygon geometry created with the
 * object. That same instance serves as the base class's ShapeGeometry and as GetGeometry's result,
 * and the name crosses COM as a BSTR.
 */
using System.Runtime.InteropServices;
using Melnotro.Implementation.PcbObjectModel.Geometry;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Primitives
{
    /// <summary>
    /// A polygon pour of the board: its named outline and the primitives poured in it.
    /// </summary>
    internal class CMP_PolygonPour : CMP_Group, ICMP_PolygonPour
    {
        public override string ObjectKind { get; } = "PolygonPour";

        public string Name { get; set; }

        /// <summary>
        /// Get-only, so callers edit this one geometry in place.
        /// </summary>
        public CMP_CurvedPolygonGeometry Geometry { get; } = new CMP_CurvedPolygonGeometry();

        protected override ICMP_Geometry ShapeGeometry => Geometry;

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_CurvedPolygonGeometry GetGeometry() => Geometry;

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetName() => Name;

        public void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue)
        {
            Name = argValue;
        }
    }
}
