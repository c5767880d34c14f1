/*
 * Adds a polygon's vertex list to the schematic entity and keeps it in polyline shared data.
 * Replicated entities therefore share one vertex array until one of them is changed.
 */
using Rt_Schematic;
using rt_basic;

namespace Melnotro.WorkspaceManager.DataModel;

internal class PolyLineSCHEntity : SCHEntity, WS_Interfaces.IWSM_PolyLineSCHEntity
{
    /// <summary>
    /// The base always gets true for elaborated, so the identifier, bounds and colour are read in
    /// every case. Here the flag only decides whether vertices are read.
    /// </summary>
    public PolyLineSCHEntity(ISch_BasicContainer aSchObject, bool elaborated = true) : base(aSchObject, true)
    {
        if (!elaborated)
        {
            return;
        }
        (aSchObject as ISch_Polygon)?.IfTrue(schPolygon =>
        {
            SharedData.SetSize(schPolygon.GetState_VerticesCount());
            // Vertices on the source object are numbered from one, so array slot vertexIndex is
            // filled from vertex vertexIndex + 1. For example, three vertices fill slots 0 to 2
            // from vertices 1 to 3.
            for (int vertexIndex = 0, vertexCount = schPolygon.GetState_VerticesCount(); vertexIndex < vertexCount; vertexIndex++)
            {
                SharedData.Vertices[vertexIndex] = schPolygon.GetState_Vertex(vertexIndex + 1);
            }
        });
    }

    /// <summary>
    /// The base constructor and UniqueSharedData call this, so they create polyline data, and the
    /// SharedData cast below depends on that.
    /// </summary>
    protected override SCHEntitySharedData CreateSharedData()
    {
        return new PolyLineSCHEntitySharedData();
    }

    public PolyLineSCHEntitySharedData SharedData => (PolyLineSCHEntitySharedData)FSharedData;

    public int VerticesCount => SharedData.Count;

    public TLocation Vertices(int index)
    {
        return SharedData.Vertices[index];
    }
    
    public TLocation GetVertex(int argIndex)
    {
        return Vertices(argIndex);
    } 
    
    public int GetVerticesCount()
    {
        return VerticesCount;
    }
}
