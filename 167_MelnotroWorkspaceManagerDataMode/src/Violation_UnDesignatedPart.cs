/*
 * Reports a part without a designator, relating the part and placing the violation at it.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnDesignatedPart : Violation
{
	public Part Part { get; private set; }

	public Violation_UnDesignatedPart(Connective aDocument, Part aPart)
		: base(aDocument, TErrorKind.UnDesignatedPart)
	{
		Part = aPart;
		AddRelatedObject(Part);
		Location = Part.Location;
	}

	public override string GetState_ErrorDetails()
	{
		return "Un-Designated Part " + Part.GetState_TreeDescriptorString();
	}
}
