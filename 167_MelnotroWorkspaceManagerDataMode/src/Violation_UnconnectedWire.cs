/*
 * Reports a wire segment left unconnected, relating the line and its net.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnconnectedWire : Violation
{
	public SpatialLine Line { get; private set; }

	public Net Net { get; private set; }

	public Violation_UnconnectedWire(Connective aDocument, SpatialLine aLine, Net aNet)
		: base(aDocument, TErrorKind.UnconnectedWire)
	{
		Line = aLine;
		Net = aNet;
		AddRelatedObject(Line);
		AddRelatedObject(Net);
	}

	public override string GetState_ErrorDetails()
	{
		return "Unconnected line " + Line.GetState_TreeDescriptorString();
	}
}
