/*
 * Reports a harness entry whose harness type name is not defined. Only the entry becomes a related
 * object. The message quotes the unknown ID.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_UnknownHarnessDefinitionName_OnHarnessEntry : Violation
{
	public string HarnessID { get; private set; }

	public Connective HarnessEntry { get; private set; }

	public Violation_UnknownHarnessDefinitionName_OnHarnessEntry(Connective aDocument, Connective aHarnessEntry, string aHarnessID)
		: base(aDocument, TErrorKind.UnknownHarnessDefinitionName)
	{
		HarnessID = aHarnessID;
		HarnessEntry = aHarnessEntry;
		AddRelatedObject(aHarnessEntry);
	}

	public override string GetState_ErrorDetails()
	{
		return "Unknown Harness Type " + HarnessID;
	}
}
