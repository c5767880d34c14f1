/*
 * Models a circular arc by its start, end and center points plus a direction flag, and exposes
 * them through getter and setter pairs with COM marshalling attributes. The radius and the start
 * and end angles are not stored. Each one is recomputed from the center and the start or end point
 * on every call, so moving any point changes them. SetArc works the other way, turning a center,
 * radius and radian angles into stored points. The bounding rectangle and the description both
 * build on these derived values.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_ArcGeometry : CMP_Geometry, ICMP_ArcGeometry
    {
        public override string GeometryKind => "Arc";

        public TCMP_Point StartPoint { get; set; }

        public TCMP_Point EndPoint { get; set; }

        public TCMP_Point CenterPoint { get; set; }

        public bool IsClockwise { get; set; }


        protected override string GetDescriptionInternal()
        {
            string direction = IsClockwise ? "CW" : "CCW";

            // Angles are converted from radians to degrees and rounded to two decimals, for
            // display only.
            double startAngle = Math.Round(MathHelper.ToDegrees(GetStartAngle()), 2);
            double endAngle = Math.Round(MathHelper.ToDegrees(GetEndAngle()), 2);

            return $"{GeometryKind} " +
                   $"[{startAngle}° → {endAngle}°] " +
                   $"[{MathHelper.ToStringRounded(StartPoint)} → {MathHelper.ToStringRounded(EndPoint)}] " +
                   $"[Center: {MathHelper.ToStringRounded(CenterPoint)}] {direction}";
        }


        /// <summary>
        /// Starts from the two endpoints, then adds the circle's extreme point for each axis
        /// direction that MathHelper reports inside the arc's sweep. For a CCW arc of radius 10
        /// around the origin from 45° to 135°, the endpoints reach only y≈7.07. Because 90° lies
        /// inside, (0,10) is added and MaxY becomes 10. The result is then widened by half the line
        /// width.
        /// </summary>
        public override TCMP_Rect GetBoundingRect()
        {
            TCMP_Rect result = MathHelper.GetEmptyRect();

            MathHelper.Add(ref result, StartPoint);
            MathHelper.Add(ref result, EndPoint);

            double startAngle = GetStartAngle();
            double endAngle = GetEndAngle();
            double radius = GetRadius();

            for (double angle = 0.0; angle < Math.PI * 2.0; angle += Math.PI / 2.0) // 0, 90°, 180°, 270°
            {
                if (MathHelper.IsAngleInsideRange(startAngle, endAngle, IsClockwise, angle))
                {
                    MathHelper.Add(ref result, MathHelper.GetArcPointRad(CenterPoint, angle, radius));
                }
            }

            return MathHelper.Expand(result, LineWidth * 0.5);
        }


        public TCMP_Point GetCenterPoint() => CenterPoint;

        public TCMP_Point GetEndPoint() => EndPoint;

        public TCMP_Point GetStartPoint() => StartPoint;

        public void SetCenterPoint([In] TCMP_Point argValue)
        {
            CenterPoint = argValue;
        }

        public void SetEndPoint([In] TCMP_Point argValue)
        {
            EndPoint = argValue;
        }

        public void SetStartPoint([In] TCMP_Point argValue)
        {
            StartPoint = argValue;
        }

        /// <summary>
        /// Only the start point's distance from the center is used; the end point is not consulted.
        /// </summary>
        public double GetRadius() => MathHelper.GetDistance(CenterPoint, StartPoint);

        [return: MarshalAs(UnmanagedType.I1)]
        public bool GetIsClockwise() => IsClockwise;

        public void SetIsClockwise([MarshalAs(UnmanagedType.I1)] bool argValue)
        {
            IsClockwise = argValue;
        }

        public double GetStartAngle() => MathHelper.GetVectorAngleRad(CenterPoint, StartPoint);

        public double GetEndAngle() => MathHelper.GetVectorAngleRad(CenterPoint, EndPoint);

        /// <summary>
        /// Angles are in radians. The radius itself is not kept: only the two computed points and
        /// the center are stored, and GetRadius later recovers the radius from the start point.
        /// </summary>
        public void SetArc([In] TCMP_Point argCenter, double argRadius, double argStartAngle, double argEndAngle, [MarshalAs(UnmanagedType.I1)] bool argIsClockwise)
        {
            StartPoint = MathHelper.GetArcPointRad(argCenter, argStartAngle, argRadius);
            EndPoint = MathHelper.GetArcPointRad(argCenter, argEndAngle, argRadius);
            CenterPoint = argCenter;
            IsClockwise = argIsClockwise;
        }
    }
}
