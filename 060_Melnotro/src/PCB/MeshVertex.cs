using RT_PCB;

namespace PCB
{
    /// <summary>
    /// A vertex of a mesh item as the SDK hands it out: its coordinates, given to the host's vertex
    /// list as the host's vertex.
    /// </summary>
    public struct MeshVertex
    {
        public float X { get; set; }

        public float Y { get; set; }

        public float Z { get; set; }

        public static implicit operator TMeshVertex(MeshVertex v) => new TMeshVertex { x = v.X, y = v.Y, z = v.Z };
    }

    /// <summary>
    /// A triangle of a mesh item as the SDK hands it out: the indices of its three vertices, given to
    /// the host's triangle list as the host's triangle.
    /// </summary>
    public struct MeshTriangle
    {
        public int Ind1 { get; set; }

        public int Ind2 { get; set; }

        public int Ind3 { get; set; }

        public static implicit operator TMeshTriangle(MeshTriangle t) => new TMeshTriangle { Ind1 = t.Ind1, Ind2 = t.Ind2, Ind3 = t.Ind3 };
    }
}
