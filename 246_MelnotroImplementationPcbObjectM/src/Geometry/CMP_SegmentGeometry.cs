/*
 * Describes a straight segment by its start and end points and implements ICMP_SegmentGeometry,
 * the segment type that curved contours chain together.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_SegmentGeometry : CMP_Geometry, ICMP_SegmentGeometry
    {
        public override string GeometryKind => "Segment";

        public TCMP_Point StartPoint { get; set; }

        public TCMP_Point EndPoint { get; set; }


        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} [{MathHelper.ToStringRounded(StartPoint)} → {MathHelper.ToStringRounded(EndPoint)}]";
        }


        /// <summary>
        /// The box spans only the two endpoints through MathHelper.GetRect and is not widened by
        /// LineWidth. A curved contour holding the segment adds its own half width instead.
        /// </summary>
        public override TCMP_Rect GetBoundingRect() => MathHelper.GetRect(StartPoint, EndPoint);


        public TCMP_Point GetEndPoint() => EndPoint;

        public TCMP_Point GetStartPoint() => StartPoint;

        public void SetEndPoint([In] TCMP_Point argValue)
        {
            EndPoint = argValue;
        }

        public void SetStartPoint([In] TCMP_Point argValue)
        {
            StartPoint = argValue;
        }
    }
}
