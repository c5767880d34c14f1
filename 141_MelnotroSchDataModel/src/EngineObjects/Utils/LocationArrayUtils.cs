using System;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Basic;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils
{
    public static class LocationArrayUtils
    {
        /// <summary>
        /// Copies polygon vertices to vertexArray.
        /// </summary>
        /// <param name="polygon">Polygon object to be copied.</param>
        /// <param name="vertexArray">Destination vertex array.</param>
        /// <param name="startIndex">Start index of polygon vertices. This index will be contained in vertexArray</param>
        /// <param name="locationsToCopy">Number of vertices to be copied if vertices are more than that will be copied added as much as possible.</param>
        public static void CopyPolyToVertexArray(ISch_Polygon polygon, LocationArray vertexArray, int startIndex, int locationsToCopy)
        {
            // Clears the default state before any location is added; the array is appended to, not
            // cleared.
            vertexArray.SetState_Default(false);
            // The upper bound is inclusive and capped at the vertex count, so vertex indices run
            // up to and including VerticesCount. Zero or negative locationsToCopy copies nothing.
            for (int i = startIndex; i <= Math.Min(polygon.GetState_VerticesCount(), startIndex + locationsToCopy - 1); i++)
            {
                vertexArray.AddLocation(polygon.GetState_Vertex(i));
            }
        }
    }
}
