/*
 * A list of points kept in the order they were added. AddXY builds the point from coordinates
 * through MathHelper.GetPoint. Get and Delete first pass the index to CommonHelper.CheckRange with
 * 0 and the current count; Delete shifts later points down one place.
 */
using RT_Comparison.Interfaces;
using System.Collections.Generic;
using TeldeZa.Helpers;

namespace Melnotro.Implementation.PcbObjectModel.Lists
{
    /// <summary>
    /// Ordered list of points (a contour's vertices).
    /// </summary>
    internal class CMP_PointList : ICMP_PointList
    {
        public TCMP_Point Get(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            return list[argIndex];
        }

        public int GetCount()
        {
            return list.Count;
        }

        public void Add(TCMP_Point argPoint)
        {
            list.Add(argPoint);
        }

        public void AddXY(double argX, double argY)
        {
            list.Add(MathHelper.GetPoint(argX, argY));
        }

        public void Delete(int argIndex)
        {
            CommonHelper.CheckRange(0, list.Count, argIndex);
            list.RemoveAt(argIndex);
        }

        public void ClearAll()
        {
            list.Clear();
        }

        private List<TCMP_Point> list = new List<TCMP_Point>();
    }
}
