/*
 * List of Pt and Arc vertices with merged bounds, an order-sensitive shape comparison and an
 * end-aware point lookup.
 */
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.Common.Geometry
{
    internal class VertexList : List<Vertex>
    {
        public CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            foreach (Vertex vertex in this)
            {
                result.Extend(vertex.Rect());
            }
            return result;
        }

        /// <summary>
        /// Lists match only with equal counts and with each pair at the same index matching by
        /// ShapeEquals, so the same outline started at another vertex compares unequal.
        /// </summary>
        public bool ShapeEquals(VertexList vertexList)
        {
            if (Count != vertexList.Count)
            {
                return false;
            }
            for (int i = 0; i < Count; i++)
            {
                Vertex a = this.ElementAt(i);
                Vertex b = vertexList.ElementAt(i);
                if (!a.ShapeEquals(b))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// An out-of-range index gives null and a Pt is returned as is. For an Arc, a negative
        /// direction gives End, a positive one Begin, and zero its Center.
        /// </summary>
        public Pt GetPoint(int index, int direction)
        {
            if (index >= 0 && index < Count)
            {
                if (this[index] is Pt pt)
                {
                    return pt;
                }
                if (this[index] is Arc arc)
                {
                    if (direction < 0)
                    {
                        return arc.End;
                    }
                    if (direction > 0)
                    {
                        return arc.Begin;
                    }
                    return arc.Center;
                }
                return null;
            }
            return null;
        }
    }
}
