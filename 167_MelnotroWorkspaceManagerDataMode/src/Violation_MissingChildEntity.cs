/*
 * Records a sheet symbol whose child HDL entity cannot be found. The constructor registers the
 * symbol and copies its location. The detail text joins the ChildHDLEntity value, the symbol's
 * file name and its logical designator.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingChildEntity : Violation
{
    public SheetSymbol SheetSymbol = null;
//---------------------------------------------------------------------------
public Violation_MissingChildEntity (Connective aDocument, SheetSymbol aSheetSymbol)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MissingChildEntity)
{
    this.SheetSymbol = aSheetSymbol;

    AddRelatedObject(this.SheetSymbol);
    this.Location = this.SheetSymbol.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Missing HDL Entity: " + this.SheetSymbol.ChildHDLEntity + " in " + this.SheetSymbol.SheetSymbolFileName + " in Symbol " + this.SheetSymbol.LogicalDesignator;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
