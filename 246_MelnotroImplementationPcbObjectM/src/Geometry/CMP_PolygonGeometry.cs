/*
 * Groups straight-edged contours into one polygon, stored in a list that callers edit by index. It
 * mirrors CMP_CurvedPolygonGeometry, with CMP_ContourGeometry in place of curved contours.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_PolygonGeometry : CMP_Geometry, ICMP_PolygonGeometry
    {
        public override string GeometryKind => "Polygon";

        public List<ICMP_ContourGeometry> Contours { get; } = new List<ICMP_ContourGeometry>();


        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} Contours:{Contours.Count}";
        }


        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ContourGeometry AddNewContour()
        {
            // Returns the new empty contour already attached, so points added to it afterwards
            // belong to this polygon.
            CMP_ContourGeometry result = new();
            Contours.Add(result);

            return result;
        }

        /// <summary>
        /// Keeps the caller's reference, so later edits to that contour show up here; duplicates
        /// are not rejected.
        /// </summary>
        public void AddContour([In, MarshalAs(UnmanagedType.Interface)] ICMP_ContourGeometry argContour)
        {
            Contours.Add(argContour);
        }

        public void ClearAll()
        {
            Contours.Clear();
        }

        /// <summary>
        /// CommonHelper.CheckRange checks the index before removal, and the contours after it shift
        /// down by one.
        /// </summary>
        public void DeleteContour(int argIndex)
        {
            CommonHelper.CheckRange(0, Contours.Count, argIndex);

            Contours.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_ContourGeometry GetContour(int argIndex)
        {
            CommonHelper.CheckRange(0, Contours.Count, argIndex);

            return Contours[argIndex];
        }

        public int GetContourCount() => Contours.Count;


        /// <summary>
        /// Unions the contours' boxes, which already include each contour's own half line width;
        /// the polygon's LineWidth is not added.
        /// </summary>
        public override TCMP_Rect GetBoundingRect()
        {
            TCMP_Rect result = MathHelper.GetEmptyRect();

            foreach (ICMP_ContourGeometry contour in Contours)
            {
                MathHelper.Add(ref result, contour.GetBoundingRect());
            }

            return result;
        }
    }
}
