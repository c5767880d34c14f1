/*
 * Base for multi-wire assistant vertices. It pairs one vertex of an original wire with a phantom
 * wire and records the phantom's last vertex and its vertex count at construction. CalcDelta
 * measures how far a phantom vertex has moved from that starting point. The Apply methods then
 * push such a delta onto the phantom's last vertex or onto the matching original vertex.
 */
using Melnotro.Edp.Interfaces;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Robots.MultiWireEditorAssistants;

internal abstract class AssistantVertex
{
	private readonly bool isReversed;
	private readonly IWire originalWire;
	private readonly rt_basic.TLocation phantomInitLocation;
	private readonly int phantomInitVerticesCount;
	private readonly int vertexIndex;
	private readonly IWire wirePhantom;
    public int VertexIndex => vertexIndex;
    public IWire OriginalWire => originalWire;
    public IWire WirePhantom => wirePhantom;

    public AssistantVertex(IWire originalWire, int vertexIndex, bool isReversed, IWire wirePhantom)
	{
		this.isReversed = isReversed;
		this.originalWire = originalWire;
		this.phantomInitLocation = wirePhantom.GetState_Vertex(wirePhantom.GetState_VerticesCount());
		this.phantomInitVerticesCount = wirePhantom.GetState_VerticesCount();
		this.vertexIndex = vertexIndex;
		this.wirePhantom = wirePhantom;
    }

	public rt_basic.TLocation CalcDelta(bool withReverse) => 
		new rt_basic.TLocation
			{
				X         = WirePhantom.GetState_Vertex(phantomVertexIndex(withReverse)).X - phantomInitLocation.X,
				Y         = WirePhantom.GetState_Vertex(phantomVertexIndex(withReverse)).Y - phantomInitLocation.Y
            };

    public void ApplyDeltaToOriginalWire(rt_basic.TLocation delta, IRobotManager robotManager)
	{
		// Vertices are numbered from 1, so a reversed wire maps index i to Count - i + 1; with
		// five vertices, index 2 becomes 4.
		var originalVertexIndex = isReversed ? OriginalWire.GetState_VerticesCount() - vertexIndex + 1 : vertexIndex;

        var location = OriginalWire.GetState_Vertex(originalVertexIndex);
        location.X += delta.X;
        location.Y += delta.Y;
        // The scope is disposed at the end of the method, after the vertex is set, so the edit
        // happens inside it.
        using var bms = robotManager.CreateBroadcastModifyScope(OriginalWire);
        OriginalWire.SetState_Vertex(originalVertexIndex, location);
    }

	public void ApplyDeltaToWirePhantom(rt_basic.TLocation aDelta)
	{
		var delta = new rt_basic.TLocation
		{
			X = phantomInitLocation.X + aDelta.X,
			Y = phantomInitLocation.Y + aDelta.Y,
		};
        WirePhantom.SetState_Vertex(WirePhantom.GetState_VerticesCount(), delta);
    }

    private int phantomVertexIndex(bool withReverse)
    {
		int res;
		if (isReversed && !withReverse)
		{
			res = 1;
        }
		else
		{
			res = WirePhantom.GetState_VerticesCount();
		}

		// Falls back to vertex 2 when vertex 1 was picked and the phantom has gained no vertices
		// since construction. For example, isReversed with withReverse false picks 1, which
		// becomes 2 if the count is unchanged.
		if (res == 1 && this.phantomInitVerticesCount == WirePhantom.GetState_VerticesCount())
		{
			res = 2;
        }

		return res;
    }
}
