using RT_PCB;

namespace PCB
{
    /// <summary>
    /// The lists of a mesh item (its colours, vertices and triangles), for callers that hold it as a
    /// parameter.
    /// </summary>
    public static class IPCB_MeshItemHelper
    {
        public static IPCB_MeshColorList GetColorList(IPCB_MeshItem item) => item.GetColorList();

        public static IPCB_MeshVertexList GetVertexList(IPCB_MeshItem item) => item.GetVertexList();

        public static IPCB_MeshTriangleList GetTriangleList(IPCB_MeshItem item) => item.GetTriangleList();
    }

    /// <summary>The items of a mesh object, for callers that hold it as a parameter.</summary>
    public static class IPCB_MeshObjectHelper
    {
        public static IPCB_MeshItemList GetMeshItems(IPCB_MeshObject meshObject) => meshObject.GetMeshItems();
    }
}
