/*
 * Records a sheet symbol whose referenced child is missing. The constructor registers the symbol
 * and copies its location. The detail text chooses "source file" or "child-sheet" from the
 * symbol's object kind and gives the symbol's file name and logical designator.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingChildDocument : Violation
{
    public SheetSymbol SheetSymbol = null;
//---------------------------------------------------------------------------
public Violation_MissingChildDocument (Connective aDocument, SheetSymbol aSheetSymbol)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MissingChildDocument)
{
    this.SheetSymbol = aSheetSymbol;

    AddRelatedObject(this.SheetSymbol);
    this.Location = this.SheetSymbol.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    string resourceName;
    // A symbol whose ObjectKind is eIdSourceDocument is reported as a missing source file. Any
    // other kind, including an ordinary sheet symbol, is reported as a missing child-sheet.
    if (this.SheetSymbol.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdSourceDocument)
        resourceName = "source file";
    else
        resourceName = "child-sheet";
    return "Missing " + resourceName + " in " + this.SheetSymbol.SheetSymbolFileName + " in Symbol " + this.SheetSymbol.LogicalDesignator;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
