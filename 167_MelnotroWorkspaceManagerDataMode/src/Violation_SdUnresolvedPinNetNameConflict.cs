/*
 * Reports a pin whose net was renamed in a child project without the conflict being resolved. The
 * old and current net names are kept for the message. The pin and module are related objects.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SdUnresolvedPinNetNameConflict : Violation
{
	public Pin Pin { get; }

	public DMSystemDesignModule Module { get; }

	public string OldValue { get; }

	public string CurrentValue { get; }

	public Violation_SdUnresolvedPinNetNameConflict(Connective aDocument, Pin aPin, DMSystemDesignModule aModule, string aOldValue, string aCurrentValue)
		: base(aDocument, TErrorKind.SdUnresolvedPinNetNameConflict)
	{
		Pin = aPin;
		Module = aModule;
		OldValue = aOldValue;
		CurrentValue = aCurrentValue;
		AddRelatedObject(Pin);
		AddRelatedObject(Module);
	}

	public override string GetState_ErrorDetails()
	{
		// For example, OldValue "CLK" and CurrentValue "SYS_CLK" read "Net "CLK" has been renamed
		// to "SYS_CLK"".
		string details = $"Unresolved conflict exists: Net \"{OldValue}\" has been renamed to \"{CurrentValue}\" for \"{Pin.GetState_TreeDescriptorString()}\" in child project";
		if (Module != null)
		{
			details = details + " \"" + Module.GetState_TreeDescriptorString() + "\"";
		}
		return details;
	}
}
