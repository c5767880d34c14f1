/*
 * Reports a component whose revision state does not apply. The message combines the designator and
 * part type with the base ErrorDetails text.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnapplicableRevisionState : Violation
{
	public FullComponent Component { get; private set; }

	public Violation_UnapplicableRevisionState(Connective aDocument, FullComponent aComponent)
		: base(aDocument, TErrorKind.UnapplicableRevisionState)
	{
		Component = aComponent;
		AddRelatedObject(Component);
	}

	public override string GetState_ErrorDetails()
	{
		return "Component " + Component.PhysicalDesignator + " " + Component.PartType + ": " + ErrorDetails;
	}
}
