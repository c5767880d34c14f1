/*
 * Builds wireframe debug meshes from result geometry. CreateMeshWires runs CreateMeshWire on each
 * visible child, serialises the result to JSON and hands it to the board. CreateMeshWire turns the
 * edges of each triangular patch into thin rectangular line meshes. An edge shared by neighbouring
 * triangles is drawn once, because GetIndexesHash gives the same key whichever way round the
 * edge's endpoints come.
 */
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using System;
using System.Collections.Generic;
using System.Linq;
using PCB;
using PCB_MECH;

namespace PDNAnalyzer.Source_Code
{
    public static class DebugMeshHelper
    {
        public static void CreateMeshWires(IList<JsonResultChild> visibleChildren, VisualisationSettings settings, uint color, double linesWidth, IPCB_Board board)
        {
            foreach (var child in visibleChildren)
            {
                var rectLinesMeshChild = CreateMeshWire(child, settings, color, linesWidth);
                string meshStr = rectLinesMeshChild.ToJsonString(settings);
                // Each child becomes its own mesh string, so the board receives one AddMesh call
                // per visible child.
                board.AddMesh(meshStr);
            }
        }

        public static JsonResultChildSynthetic CreateMeshWire(JsonResultChild originalChild, VisualisationSettings settings, uint color, double linesWidth)
        {
            // Holds the keys of edges already drawn for this child, so shared triangle edges are
            // not drawn twice.
            HashSet<ulong> usedIndexes = new HashSet<ulong>();
            Mesh rect3DMesh = new Mesh();
            foreach (IList<int> patch in originalChild.Patches)
            {
                {
                    int index0, index1;
                    for (int i = 0; i < 3; i++)
                    {
                        // Patch entries are treated as 1-based vertex numbers. Only the first
                        // three entries are read, so each patch is handled as a triangle.
                        index0 = patch[i] - 1;
                        // The modulo closes the triangle: for i = 2 the edge runs from vertex 2
                        // back to vertex 0.
                        index1 = patch[(i + 1) % 3] - 1;
                        ulong indexesHash = GetIndexesHash(index0, index1);
                        {
                            if (!usedIndexes.Contains(indexesHash))
                            {
                                usedIndexes.Add(indexesHash);
                                Vector3D vertex0 = Vector3D.Vec3Create(originalChild.Vertices[index0]);
                                Vector3D vertex1 = Vector3D.Vec3Create(originalChild.Vertices[index1]);
                                rect3DMesh.Add(MeshTools.CreateRectLineMesh(vertex0, vertex1, linesWidth));
                            }
                        }
                    }
                }
            }

            JsonResultChildSynthetic child = rect3DMesh.ToJsonResultChild(originalChild);
            // The forced colour tints the whole wireframe with the caller's colour.
            child.ForcedColor = color;
            return child;
        }

        private static ulong GetIndexesHash(int indexA, int indexB)
        {
            // Sorting the two indexes makes the key independent of direction. The edge (5, 3) and
            // the edge (3, 5) both give (5 << 32) | 3.
            ulong min = (ulong)((indexA<indexB) ? indexA : indexB);
            ulong max = (ulong)((indexA > indexB) ? indexA : indexB);
            return (max << 32) | min;
        }
    }
}
