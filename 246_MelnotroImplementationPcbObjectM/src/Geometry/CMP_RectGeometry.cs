/*
 * Describes an axis-aligned rectangle by its center point and X and Y sizes, with accessors and a
 * bounding box widened by the stroke. CMP_RoundedRectGeometry derives from this class and reuses
 * that box.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_RectGeometry : CMP_Geometry, ICMP_RectGeometry
    {
        public override string GeometryKind => "Rect";


        /// <summary>
        /// SizeX and SizeY are full widths, not half widths; the bounding box halves them.
        /// </summary>
        public double SizeX { get; set; }

        public double SizeY { get; set; }

        public TCMP_Point CenterPoint { get; set; }


        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} " +
                   $"SizeX:{MathHelper.ToStringRounded(SizeX, 0)} " +
                   $"SizeY:{MathHelper.ToStringRounded(SizeY, 0)} " +
                   $"Center:{MathHelper.ToStringRounded(CenterPoint)}";
        }


        public TCMP_Point GetCenterPoint() => CenterPoint;

        public double GetSizeX() => SizeX;

        public double GetSizeY() => SizeY;

        public void SetCenterPoint([In] TCMP_Point argValue)
        {
            CenterPoint = argValue;
        }

        public void SetSizeX(double argValue)
        {
            SizeX = argValue;
        }

        public void SetSizeY(double argValue)
        {
            SizeY = argValue;
        }

        public override TCMP_Rect GetBoundingRect()
        {
            // Each side extends by half the size plus half the line width. Example: SizeX 10,
            // SizeY 4 and LineWidth 2 at center (0,0) give halves of 6 and 3 and a box from
            // (-6,-3) to (6,3).
            double halfSizeX = SizeX * 0.5 + LineWidth * 0.5;
            double halfSizeY = SizeY * 0.5 + LineWidth * 0.5;

            return new TCMP_Rect
            {
                MinX = CenterPoint.X - halfSizeX,
                MinY = CenterPoint.Y - halfSizeY,
                MaxX = CenterPoint.X + halfSizeX,
                MaxY = CenterPoint.Y + halfSizeY
            };
        }
    }
}
