/*
 * Reports that one parameter holds two different values on a connective. The connective and both
 * parameters are recorded as related objects. The violation's location is taken from the
 * connective, and the message names the connective's tree descriptor and both values.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SameParameterWithDifferentValues : Violation
{
	public Connective Connective { get; }

	public Parameter Parameter1 { get; }

	public Parameter Parameter2 { get; }

	public Violation_SameParameterWithDifferentValues(Connective aDocument, Connective aConnective, Parameter aParameter1, Parameter aParameter2)
		: base(aDocument, TErrorKind.SameParameterWithDifferentValues)
	{
		Connective = aConnective;
		Parameter1 = aParameter1;
		Parameter2 = aParameter2;
		AddRelatedObject(Connective);
		AddRelatedObject(Parameter1);
		AddRelatedObject(Parameter2);
		Location = Connective.Location;
	}

	public override string GetState_ErrorDetails()
	{
		return $"Same parameter contains different values {Connective.GetState_TreeDescriptorString()} {Parameter1.Value} and {Parameter2.Value}";
	}
}
