/*
 * Wraps polygon schematic data. It sends itself only to schematic object visitors and snaps each
 * polygon vertex to a grid.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using SCHInterfaces;

namespace Melnotro.Sch.Core.Design;

public class Polygon : SchematicDataObject
{
    public new ISchDataPolygon SchData => base.SchData as ISchDataPolygon;

    public Polygon(Layer2Id id) :
        base(id)
    {
    }

    public Polygon(Polygon polygon) :
        base(polygon)
    {
    }

    public override void Accept(IObjectVisitor visitor)
    {
        if (visitor is ISchObjectVisitor schCanvasPolygonVisitor)
        {
            schCanvasPolygonVisitor.Visit(this);
        }
    }

    public override void AlignToGrid(int gridSize)
    {
        // Zero is rejected as well as negative sizes.
        if (gridSize <= 0)
        {
            throw new ArgumentException("Negative grid size");
        }

        IPolygon tmpVertices = GetObjectCopy() as IPolygon;

        IHotSpotArray hotSpotArray = HotSpotArrayFactory.Instance.CreateHotSpotArray();

        // Vertex indices run from 1 up to and including the vertex count.
        for (int i = 1, n = tmpVertices.GetState_VerticesCount(); i <= n; i++)
        {
            var vertex = tmpVertices.GetState_Vertex(i);
            // The array is reset and given just this vertex, so each vertex gets its own grid
            // offset, independent of the others.
            hotSpotArray.Reset();
            hotSpotArray.AddSingleLocation(vertex);

            var offs = HotSpotUtils.GetOffset_ForBestGrid(hotSpotArray, false, 0, true, gridSize);

            vertex.X += offs.X;
            vertex.Y += offs.Y;

            // The shifted vertex is written back at the same 1-based index it was read from.
            tmpVertices.SetState_Vertex(i, vertex);
        }

        // Runs once, after every vertex has been written back.
        UpdateLocation();
    }
}
