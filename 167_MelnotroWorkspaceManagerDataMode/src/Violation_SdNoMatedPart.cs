/*
 * Reports a part of a system-design module entry that has no mated part. Only the entry and module
 * are added as related objects. The part is kept for the message.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SdNoMatedPart : Violation
{
	public Part Part { get; }

	public DMSystemDesignModuleEntry Entry { get; }

	public DMSystemDesignModule Module { get; }

	public Violation_SdNoMatedPart(Connective aDocument, Part aPart, DMSystemDesignModuleEntry aEntry, DMSystemDesignModule aModule)
		: base(aDocument, TErrorKind.SdNoMatedPart)
	{
		Part = aPart;
		Entry = aEntry;
		Module = aModule;
		AddRelatedObject(Entry);
		AddRelatedObject(Module);
	}

	public override string GetState_ErrorDetails()
	{
		string details = $"Part \"{Part.GetState_TreeDescriptorString()}\" (Entry {Entry.GetState_TreeDescriptorString()}) doesn’t have Mated Part";
		// With no module the message stops after "Mated Part".
		if (Module != null)
		{
			details = details + " in \"" + Module.GetState_TreeDescriptorString() + "\"";
		}
		return details;
	}
}
