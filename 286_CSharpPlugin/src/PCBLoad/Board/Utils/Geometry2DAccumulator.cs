using System.Collections.Generic;
using CSharpPlugin.PCBLoad.Board.Items;
using ProtoBuf;

namespace CSharpPlugin.PCBLoad.Board.Utils
{
    /// <summary>
    /// A part's flat geometry, grouped by the Z plane it lies on (PartDesignData.Geometry2D): saved
    /// with the part (protobuf) and handed to the 3D viewer. Written from its callers; the loaders
    /// start it empty and nothing in the tree adds to it.
    /// </summary>
    [ProtoContract]
    public class Geometry2DAccumulator
    {
        [ProtoMember(1)]
        public List<BoardGeometryItem> Items { get; set; } = new List<BoardGeometryItem>();

        public List<BoardGeometryItem> GetAsList() => Items;
    }
}
