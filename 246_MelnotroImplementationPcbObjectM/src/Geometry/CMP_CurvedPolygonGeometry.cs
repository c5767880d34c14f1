/*
 * Groups curved contours into one polygon and keeps them in a list that callers edit by index.
 * Contours can be passed in or created here. The polygon's bounding box is the union of the
 * contours' boxes.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using TeldeZa.Helpers;
using RT_Comparison.Interfaces;

namespace Melnotro.Implementation.PcbObjectModel.Geometry
{
    [SuppressMessage("ReSharper", "InconsistentNaming"), SuppressMessage("ReSharper", "IdentifierTypo")]
    internal class CMP_CurvedPolygonGeometry : CMP_Geometry, ICMP_CurvedPolygonGeometry
    {
        public override string GeometryKind => "CurvedPolygon";

        public List<ICMP_CurvedContourGeometry> Contours { get; } = new List<ICMP_CurvedContourGeometry>();


        protected override string GetDescriptionInternal()
        {
            return $"{GeometryKind} Contours:{Contours.Count}";
        }


        /// <summary>
        /// Stores the given reference as it is, and the same contour can be added more than once.
        /// </summary>
        public void AddContour([In, MarshalAs(UnmanagedType.Interface)] ICMP_CurvedContourGeometry argContour)
        {
            Contours.Add(argContour);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_CurvedContourGeometry AddNewContour()
        {
            // Created empty and returned, so the caller can fill its segments after it already
            // belongs to the polygon.
            CMP_CurvedContourGeometry result = new();
            Contours.Add(result);

            return result;
        }

        public void ClearAll()
        {
            Contours.Clear();
        }

        public void DeleteContour(int argIndex)
        {
            CommonHelper.CheckRange(0, Contours.Count, argIndex);

            Contours.RemoveAt(argIndex);
        }

        [return: MarshalAs(UnmanagedType.Interface)]
        public ICMP_CurvedContourGeometry GetContour(int argIndex)
        {
            CommonHelper.CheckRange(0, Contours.Count, argIndex);

            return Contours[argIndex];
        }

        public int GetContourCount() => Contours.Count;


        /// <summary>
        /// Each contour already widens its box by its own line width, so this polygon's LineWidth
        /// is not applied. With no contours, MathHelper's empty rect is returned.
        /// </summary>
        public override TCMP_Rect GetBoundingRect()
        {
            TCMP_Rect result = MathHelper.GetEmptyRect();

            foreach (ICMP_CurvedContourGeometry contour in Contours)
            {
                MathHelper.Add(ref result, contour.GetBoundingRect());
            }

            return result;
        }
    }
}
