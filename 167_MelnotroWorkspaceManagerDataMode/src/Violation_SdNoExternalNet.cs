/*
 * Reports a pin with no connection in a child project, relating the pin and module.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SdNoExternalNet : Violation
{
	public Pin Pin;

	public DMSystemDesignModule Module;

	public Violation_SdNoExternalNet(Connective aDocument, Pin aPin, DMSystemDesignModule aModule)
		: base(aDocument, TErrorKind.SdNoExternalNet)
	{
		Pin = aPin;
		Module = aModule;
		AddRelatedObject(Pin);
		AddRelatedObject(Module);
	}

	public override string GetState_ErrorDetails()
	{
		string details = "\"" + Pin.GetState_TreeDescriptorString() + "\" is not connected in child project";
		// A null module drops the quoted module name from the message.
		if (Module != null)
		{
			details = details + " \"" + Module.GetState_TreeDescriptorString() + "\"";
		}
		return details;
	}
}
