/*
 * Keeps segment geometries in insertion order. Besides adding a given item, it can create a new
 * segment or arc through Factory, append it and hand it back so the caller can fill it in.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;
using TeldeZa.Infrastructure.Factories;

namespace Melnotro.Implementation.PcbObjectModel.Lists
{
    internal class CMP_SegmentGeometryList : ICMP_SegmentGeometryList
    {
        public void Add(ICMP_SegmentGeometry argSegment)
        {
            list.Add(argSegment);
        }

        /// <summary>
        /// The arc goes into the same list as plain segments, so Get returns it typed as
        /// ICMP_SegmentGeometry and the caller must cast to reach arc members.
        /// </summary>
        public ICMP_ArcGeometry AddArc()
        {
            ICMP_ArcGeometry arc = Factory.CreateArcGeometry();
            list.Add(arc);
            return arc;
        }

        public ICMP_SegmentGeometry AddSegment()
        {
            ICMP_SegmentGeometry newItem = Factory.CreateSegmentGeometry();
            list.Add(newItem);
            return newItem;
        }

        public void ClearAll()
        {
            list.Clear();
        }

        public void Delete(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        public ICMP_SegmentGeometry Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }

        private List<ICMP_SegmentGeometry> list = new List<ICMP_SegmentGeometry>();
    }
}
