/*
 * Converts mesh and color-legend DTOs for overlay output. Two serializers wrap the serialized
 * object as the value of a "name" key. A converter copies a MeshDto's name, layer, colors,
 * vertices and triangles into a new mesh object that holds one mesh item. Invalid vertex or
 * triangle entries stop the conversion with an exception.
 */
using Newtonsoft.Json;
using PCB;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Visualization.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Extensions
{
    public static class DtoItemExtensions
    {
        // Для Overlay Mesh
        public static string ToJsonString(this MeshDto meshDto)
        {
            string meshDtoStr = JsonConvert.SerializeObject(meshDto);
            return "{\"name\" :" + meshDtoStr + "}";
        }
        
        /// <summary>
        /// Colors are copied unchanged and in order, and triangle indices are not checked against
        /// the vertex count.
        /// </summary>
        public static IPCB_MeshObject ToMeshObject(this MeshDto meshDto)
        {
            IPCB_MeshObject meshObject = new MeshObject();

            IPCB_MeshItem item = new MeshItem();
            item.SetName(meshDto.Name);
            item.SetLayerName(meshDto.Layer);

            var colorList = IPCB_MeshItemHelper.GetColorList(item);
            foreach (uint color in meshDto.Colors)
            {
                colorList.Add(color);
            }

            var vertexList = IPCB_MeshItemHelper.GetVertexList(item);
            foreach (IEnumerable<int> vertexEnumerable in meshDto.Vertices)
            {
                var vertices = vertexEnumerable.ToList();
                if (vertices.Count < 2)
                    throw new Exception("Invalid vertex from mesh vertices list");
                TMeshVertex vertex = new TMeshVertex();
                vertex.x = vertices[0];
                vertex.y = vertices[1];
                // A vertex given as two numbers keeps the default z of a new TMeshVertex, and
                // entries beyond the third are ignored.
                if (vertices.Count > 2)
                    vertex.z = vertices[2];
                vertexList.Add(vertex);
            }

            var trianglesList = IPCB_MeshItemHelper.GetTriangleList(item);
            foreach (int[] patch in meshDto.Patches)
            {
                if (patch.Length != 3)
                    throw new Exception("Invalid triangle from mesh patch list");

                TMeshTriangle triangle = new TMeshTriangle();
                triangle.Ind1 = patch[0];
                triangle.Ind2 = patch[1];
                triangle.Ind3 = patch[2];
                trianglesList.Add(triangle);
            }

            IPCB_MeshObjectHelper.GetMeshItems(meshObject).Add(item);
            return meshObject;
        }

        // Для эквипотенциалей
        public static string ToJsonString(this ColorLegendDto colorLegendDto)
        {
            string meshDtoStr = JsonConvert.SerializeObject(colorLegendDto);
            return "{\"name\" :" + meshDtoStr + "}";
        }
    }
}
