/*
 * Describes a circle by its center and radius, with plain accessors and a bounding box that
 * includes the stroke width.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_CircleGeometry : CMP_Geometry, ICMP_CircleGeometry
    {
        public override string GeometryKind => "Circle";

        /// <summary>
        /// Radius is stored exactly as given; no setter here checks its sign.
        /// </summary>
        public double Radius { get; set; }

        public TCMP_Point CenterPoint { get; set; }


        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} " +
                   $"Center:{MathHelper.ToStringRounded(CenterPoint)} " +
                   $"Radius:{MathHelper.ToStringRounded(Radius, 0)}";
        }


        public TCMP_Point GetCenterPoint() => CenterPoint;

        public double GetRadius() => Radius;

        public void SetCenterPoint([In] TCMP_Point argValue)
        {
            CenterPoint = argValue;
        }

        public void SetRadius(double argValue)
        {
            Radius = argValue;
        }

        public override TCMP_Rect GetBoundingRect()
        {
            // The stroke is centered on the outline, so half its width extends outward. Example:
            // center (0,0), radius 5 and LineWidth 2 give a half-extent of 6 and a box from
            // (-6,-6) to (6,6).
            double radius = Radius + LineWidth * 0.5;

            return new TCMP_Rect
            {
                MinX = CenterPoint.X - radius,
                MinY = CenterPoint.Y - radius,
                MaxX = CenterPoint.X + radius,
                MaxY = CenterPoint.Y + radius,
            };
        }
    }
}
