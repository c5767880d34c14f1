/*
 * Reports a wrong link between a project variant and a schematic component. Derived classes can
 * reuse the constructor and report a different error kind by overriding GetErrorKind.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_VariantIntegrity : Violation
{
	private FullComponent fComponent;

	private string fVariantDescription;

	protected FullComponent Component => fComponent;

	protected string VariantDescription => fVariantDescription;

	public Violation_VariantIntegrity(Connective aDocument, FullComponent aComponent, string aVariantDescription)
		: base(aDocument, TErrorKind.VariantIntegrity)
	{
		// The virtual call runs before the component and description are stored, so an override
		// must not rely on them.
		ErrorKind = GetErrorKind();
		fComponent = aComponent;
		fVariantDescription = aVariantDescription;
		AddRelatedObject(fComponent);
	}

	public override string GetState_ErrorDetails()
	{
		return "Incorrect link between project variant \"" + VariantDescription + "\" and schematic component " + Component.GetState_TreeDescriptorString();
	}

	protected virtual TErrorKind GetErrorKind()
	{
		// The base class reports the VariantIntegrity kind.
		return TErrorKind.VariantIntegrity;
	}
}
