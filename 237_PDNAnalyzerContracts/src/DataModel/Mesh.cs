/*
 * Holds a mesh as a list of vertices plus one index list per face, and edits it in place. The
 * constructors copy both lists, and each face list one by one, so a new mesh shares no list with
 * its source. Add appends another mesh and shifts its face indices by the earlier vertex count.
 * The translate, rotate and scale passes rewrite every vertex slot, and RotateByDirection chains a
 * Z turn and a Y turn worked out from a direction. ToMeshItemResultDataModel hands the faces and
 * vertices to a result model built from a given mesh item.
 */
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Contracts.DataModel
{
    public class Mesh
    {
        public Mesh()
        {
            Vertices = new List<Vector3D>();
            Indexes = new List<List<int>>();
        }

        public Mesh(Mesh copyFrom)
            : this(copyFrom.Vertices, copyFrom.Indexes)
        {

        }


        /// <summary>
        /// Vector3D is a struct, so copying the vertex list copies the points; each face list is
        /// copied too, so later edits to this mesh never reach the caller's lists.
        /// </summary>
        public Mesh(List<Vector3D> vertices, List<List<int>> indexes)
        {
            Vertices = new List<Vector3D>(vertices);
            Indexes = new List<List<int>>(indexes.Count);
            foreach (var item in indexes)
            {
                Indexes.Add(new List<int>(item));
            }
        }


        public List<Vector3D> Vertices { get; }
        public List<List<int>> Indexes { get; }


        public void Add(Mesh addMesh)
        {
            Add(addMesh.Vertices, addMesh.Indexes);
        }

        /// <summary>
        /// Faces of the added part index its own vertices from zero, so each index is shifted by
        /// the vertex count before appending. Example: with 10 vertices already present, face
        /// (0,1,2) is stored as (10,11,12). Only the first three indices of each face are kept, and
        /// a face with fewer than three throws.
        /// </summary>
        public void Add(IList<Vector3D> addVertices, List<List<int>> addIndexes)
        {
            int summBeforeVerts = Vertices.Count;
            Vertices.AddRange(addVertices);

            var addedIndexes = new List<int>[addIndexes.Count];
            int i1 = 0;
            foreach (var item in addIndexes)
            {
                addedIndexes[i1] = new List<int>() { item[0] + summBeforeVerts, item[1] + summBeforeVerts, item[2] + summBeforeVerts };
                i1++;
            }

            Indexes.AddRange(addedIndexes);
        }

        public void Translate(double offsetX, double offsetY, double offsetZ)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                // Vertices[i] returns a copy of the struct, so the moved copy has to be written
                // back or the translation would be lost.
                var ver = Vertices[i];
                ver.Translate(offsetX, offsetY, offsetZ);
                Vertices[i] = ver;
            }
        }

        public void TranslateByX(double offsetX)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                var ver = Vertices[i];
                ver.TranslateX(offsetX);
                Vertices[i] = ver;
            }
        }

        public void TranslateByY(double offsetY)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                var ver = Vertices[i];
                ver.TranslateY(offsetY);
                Vertices[i] = ver;
            }
        }

        public void TranslateByZ(double offsetZ)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                var ver = Vertices[i];
                ver.TranslateZ(offsetZ);
                Vertices[i] = ver;
            }
        }

        public void Translate(Vector3D offset)
        {
            Translate(offset.X, offset.Y, offset.Z);
        }

        public void RotateByX(double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            RotateByX(sin, cos);
        }

        public void RotateByX(double sin, double cos)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                Vertices[i] = Vertices[i].RotatedByX(sin, cos);
            }
        }

        public void RotateByY(double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            RotateByY(sin, cos);
        }

        public void RotateByY(double sin, double cos)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                Vertices[i] = Vertices[i].RotatedByY(sin, cos);
            }
        }

        public void RotateByZ(double angle)
        {
            double cos = Math.Cos(angle);
            double sin = Math.Sin(angle);
            RotateByZ(sin, cos);
        }

        public void RotateByZ(double sin, double cos)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                Vertices[i] = Vertices[i].RotatedByZ(sin, cos);
            }
        }

        public void Scale(double scaler)
        {
            int count = Vertices.Count;
            for (int i = 0; i < count; i++)
            {
                Vertices[i] = Vertices[i].Scaled(scaler);
            }
        }

        /// <summary>
        /// Turns the mesh about Z by the direction's XY heading, then rotates the local copy of the
        /// direction back by that angle so it lies in the XZ plane, and turns the mesh about Y by
        /// the elevation measured there; the caller's vector is not changed. Example: (1,1,0) gives
        /// thetaZ = pi/4, the direction becomes (1.414,0,0) and thetaY is 0; (1,0,1) gives thetaZ =
        /// 0 and thetaY = pi/4.
        /// </summary>
        public void RotateByDirection(Vector3D lookDirection)
        {
            double thetaZ = Math.Atan2(lookDirection.Y, lookDirection.X);
            RotateByZ(thetaZ);

            double cos = Math.Cos(-thetaZ);
            double sin = Math.Sin(-thetaZ);
            lookDirection.RotateByZ(sin, cos);

            double thetaY = Math.Atan2(lookDirection.Z, lookDirection.X);
            RotateByY(thetaY);
        }

        public ISynthethicMeshItemResultDataModel ToMeshItemResultDataModel(IMeshItemResultDataModel meshItem)
        {
            var meshItemCopy = meshItem.ConvertToSynthethicMeshItemResultDataModel();
            // The outer list is new but holds the mesh's own face lists, so later edits to those
            // lists show in both.
            meshItemCopy.SetPatches(new List<IList<int>>(Indexes));
            var vertsLists = new List<IList<double>>(Vertices.Count);
            vertsLists.AddRange(Vertices.Select(vertex => vertex.AsDoubleTriplet));
            meshItemCopy.SetVertices(vertsLists);
            return meshItemCopy;
        }
    }
}
