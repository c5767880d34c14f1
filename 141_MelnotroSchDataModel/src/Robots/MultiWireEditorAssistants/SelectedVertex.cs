/*
 * Assistant vertex built on a new phantom copy of the wire. The original wire is hidden from
 * construction until Dispose makes it visible again.
 */
using SCHInterfaces;
using Melnotro.Sch.DataModel.Interfaces;

namespace Melnotro.Sch.DataModel.Robots.MultiWireEditorAssistants;
using System;

internal class SelectedVertex : AssistantVertex, IDisposable
{
    private readonly IAssistantContext context;

    /// <summary>
    /// For vertex 1 the copy is reversed so the chosen end comes last. For either end, endpoint
    /// editing is turned on and a copy of the last vertex is appended. Example: with three vertices
    /// and index 1, the copy is reversed, then vertex 4 repeats vertex 3.
    /// </summary>
    private static IWire ReplicatePhantomWire(IWire wire, int vertexIndex)
    {
		var result = (IWire)wire.I_Replicate_SetOriginal();
		if (vertexIndex == 1)
		{
            result.ReverseVertices();
        }

        if (vertexIndex == 1 || vertexIndex == result.GetState_VerticesCount())
		{
            result.SetState_EditingEndPoint(true);
			result.SetState_VerticesCount(result.GetState_VerticesCount() + 1);
			result.SetState_Vertex(result.GetState_VerticesCount(), result.GetState_Vertex(result.GetState_VerticesCount() - 1));
		}
		return result;
    }

    public SelectedVertex(IWire wire, int vertexIndex, IAssistantContext context)
		: base(wire, vertexIndex, false, ReplicatePhantomWire(wire, vertexIndex))
	{
		this.context = context;
		SetObjectVisible(OriginalWire, false);
    }

	/// <summary>
	/// The mini viewer is redrawn only when the object has an owner document and the server exposes
	/// ISCHServerInterface with a mini viewer.
	/// </summary>
	private void SetObjectVisible(IGraphicalObject obj, bool isVisible)
	{
		obj.SetEnableDraw(isVisible);
		obj.GraphicallyInvalidate();
		var doc = obj.GetOwnerDocumentExt();
		if (doc is not null)
		{
            (context.SchServer as ISCHServerInterface)?.GetInterface_MiniViewer()
			                                          ?.Redraw(doc.ServerDocumentBasic(), obj);
		}
	}

	public void Dispose()
	{
        if (OriginalWire is not null)
		{
			SetObjectVisible(OriginalWire, true);
        }
    }
}
