/*
 * Assistant vertex adding nothing to the base; callers supply the phantom and reversal flag.
 */
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Robots.MultiWireEditorAssistants;

internal class EditedVertex : AssistantVertex
{
    public EditedVertex(IWire originalWire, int vertexIndex, bool isReversed, IWire wirePhantom)
	: base(originalWire, vertexIndex, isReversed, wirePhantom)
	{		
	}
}
