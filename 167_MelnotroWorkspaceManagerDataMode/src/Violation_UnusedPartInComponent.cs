/*
 * Reports an unused sub-part of a component, relating the component and placing the violation at
 * it.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnusedPartInComponent : Violation
{
	public FullComponent Component;

	public int PartIndex;

	public Violation_UnusedPartInComponent(Connective aDocument, FullComponent aComponent, int aPartIndex)
		: base(aDocument, TErrorKind.UnusedPartInComponent)
	{
		Component = aComponent;
		PartIndex = aPartIndex;
		AddRelatedObject(Component);
		Location = Component.Location;
	}

	public override string GetState_ErrorDetails()
	{
		// For example, U5 of type LM324 with index 3 reads "has unused sub-part (3)".
		return "Component " + Component.PhysicalDesignator + " " + Component.PartType + " has unused sub-part (" + PartIndex.ToString() + ")";
	}
}
