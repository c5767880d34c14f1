/*
 * Reports a sheet entry with no matching port on the child sheet, relating the net and the entry
 * and placing the violation at the entry.
 */
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel;

internal class Violation_SheetEntryNotLinkedToPort : Violation
{
	public SheetEntry SheetEntry { get; private set; }

	public Net Net { get; private set; }

	public Violation_SheetEntryNotLinkedToPort(Connective aDocument, Net aNet, SheetEntry aSheetEntry)
		: base(aDocument, TErrorKind.SheetEntryNotLinkedToPort)
	{
		SheetEntry = aSheetEntry;
		Net = aNet;
		AddRelatedObject(Net);
		AddRelatedObject(SheetEntry);
		Location = SheetEntry.Location;
	}

	public override string GetState_ErrorDetails()
	{
		string entryKind;
		string targetKind;
		// High-level code entries are matched against parameters rather than ports, so both words
		// in the message change together.
		if (SheetEntry.IsHighLevelCodeEntry())
		{
			entryKind = "Code-Entry";
			targetKind = "Parameter";
		}
		else
		{
			entryKind = "Sheet-Entry";
			targetKind = "Port";
		}
		return entryKind + " " + SheetEntry.ID + " not matched to " + targetKind + " at " + SheetEntry.GetLocationString();
	}
}
