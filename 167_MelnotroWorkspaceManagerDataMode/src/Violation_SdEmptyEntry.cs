/*
 * Reports an empty system-design module entry, relating the entry and its module.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SdEmptyEntry : Violation
{
	public DMSystemDesignModuleEntry Entry { get; }

	public DMSystemDesignModule Module { get; }

	public Violation_SdEmptyEntry(Connective aDocument, DMSystemDesignModuleEntry aEntry, DMSystemDesignModule aModule)
		: base(aDocument, TErrorKind.SdEmptyEntry)
	{
		Entry = aEntry;
		Module = aModule;
		AddRelatedObject(Entry);
		AddRelatedObject(Module);
	}

	public override string GetState_ErrorDetails()
	{
		string details = "Entry \"" + Entry.GetState_TreeDescriptorString() + "\" is empty";
		// The module is optional; without it the message ends after "is empty".
		if (Module != null)
		{
			details = details + " in \"" + Module.GetState_TreeDescriptorString() + "\"";
		}
		return details;
	}
}
