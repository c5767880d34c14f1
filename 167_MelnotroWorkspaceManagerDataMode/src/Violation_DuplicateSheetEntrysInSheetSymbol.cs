/*
 * Records a sheet or code symbol whose entries duplicate one another. The constructor keeps both
 * entries, registers them as related objects and places the violation at the first entry.
 * GetState_ErrorDetails takes its symbol wording from the first entry, then prints that entry's
 * descriptor and the locations of both entries.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_DuplicateSheetEntrysInSheetSymbol : Violation
{
    public SheetEntry SheetEntry1 { get; private set; }
    public SheetEntry SheetEntry2 { get; private set; }
//---------------------------------------------------------------------------
public Violation_DuplicateSheetEntrysInSheetSymbol (Connective aDocument, SheetEntry aSheetEntry1, SheetEntry aSheetEntry2)
        : base(aDocument, RT_Workspace.TErrorKind.eError_DuplicateSheetEntrysInSheetSymbol)
{
    this.SheetEntry1 = aSheetEntry1;
    this.SheetEntry2 = aSheetEntry2;

    AddRelatedObject(this.SheetEntry1);
    AddRelatedObject(this.SheetEntry2);
    this.Location = this.SheetEntry1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    string sheet_string;

    // Only SheetEntry1 decides the wording, whatever kind the second entry is. If SheetEntry1
    // reports a high-level code entry, the text starts with "Code Symbol"; otherwise it starts
    // with "Sheet Symbol".
    if (this.SheetEntry1.IsHighLevelCodeEntry())
        sheet_string = "Code Symbol";
    else
        sheet_string = "Sheet Symbol";

    return sheet_string + " with duplicate entries " + this.SheetEntry1.GetState_TreeDescriptorString() + " at " + this.SheetEntry1.GetLocationString()
        + " and " + this.SheetEntry2.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
