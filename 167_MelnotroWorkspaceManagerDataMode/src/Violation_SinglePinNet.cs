/*
 * Reports a net with only one pin, relating the net and its pins and naming the first pin in the
 * message.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SinglePinNet : Violation
{
	public Net Net;

	public Violation_SinglePinNet(Connective aDocument, Net aNet)
		: base(aDocument, TErrorKind.SinglePinNet)
	{
		Net = aNet;
		AddRelatedObject(Net);
		AddRelatedObjectsFromAnotherList(Net.Pins());
		// With no pins, the location is left unset and the message shows empty parentheses.
		if (Net.Pins().Count > 0)
		{
			Location = ((Pin)Net.Pins()[0]).Location;
		}
	}

	public override string GetState_ErrorDetails()
	{
		string details = "Net " + Net.GetState_FullNetName() + " has only one pin (";
		if (Net.Pins().Count > 0)
		{
			details += ((Pin)Net.Pins()[0]).GetState_TreeDescriptorString();
		}
		return details + ")";
	}
}
