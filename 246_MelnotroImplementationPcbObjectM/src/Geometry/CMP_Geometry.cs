/*
 * Base class for the shape geometries. It holds the line width and supplies defaults for the kind
 * name, description and bounding box, which subclasses override.
 */
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    internal class CMP_Geometry : CMP_PCBObject, ICMP_Geometry
    {
        /// <summary>
        /// Under Json.NET's ShouldSerialize convention, returning false keeps ObjectKind out of
        /// serialized geometry.
        /// </summary>
        public override bool ShouldSerializeObjectKind() => false;


        public virtual string GeometryKind => "Unknown";

        public double LineWidth { get; set; }

        public virtual TCMP_Rect GetBoundingRect() => MathHelper.GetEmptyRect();

        /// <summary>
        /// Subclasses replace this method, and both GetDescription and ToString route through it.
        /// </summary>
        protected virtual string GetDescriptionInternal() => GeometryKind ?? "";

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetDescription() => GetDescriptionInternal();

        [return: MarshalAs(UnmanagedType.BStr)]
        public string GetGeometryKind() => GeometryKind;

        public double GetLineWidth() => LineWidth;

        public void SetLineWidth(double argValue)
        {
            LineWidth = argValue;
        }

        public override string ToString() => GetDescriptionInternal();
    }
}
