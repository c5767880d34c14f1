/*
 * Records two objects that carry the same unique identifier. The constructor stores both
 * connectives, registers them as related objects and places the violation at the first one.
 * GetState_ErrorDetails looks for a part or sheet symbol in the pair to borrow a name prefix, then
 * lists both locations.
 */
using System;

using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.Edp.Classes.MethodExtensions;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_DuplicateUniqueIDs : Violation
{
    public Connective Connective1 = null;
    public Connective Connective2 = null;
//---------------------------------------------------------------------------
public Violation_DuplicateUniqueIDs (Connective aDocument, Connective aConnective1, Connective aConnective2)
        : base(aDocument, RT_Workspace.TErrorKind.ekDuplicateUniqueIDs)
{
    this.Connective1 = aConnective1;
    this.Connective2 = aConnective2;

    AddRelatedObject(this.Connective1);
    AddRelatedObject(this.Connective2);
    this.Location = this.Connective1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    string Prefix = string.Empty;
    // The checks run in a fixed order: a part in Connective1, a part in Connective2, a
    // sheet-symbol kind in Connective1, then one in Connective2. The first match wins. For
    // example, if Connective1 is a sheet symbol and Connective2 is a part, the part's UniqueIdName
    // is used. If nothing matches, the prefix stays empty.
    if (Connective1.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPart)
        Prefix = ((Part)Connective1).UniqueIdName;
    else if (Connective2.ObjectKind == RT_Workspace.TWorkspaceObjectId.eIdPart)
        Prefix = ((Part)Connective2).UniqueIdName;
    else if (BasicDeclarations.SheetSymbolWorkspaceObjects.Contains(Connective1.ObjectKind))
        Prefix = ((SheetSymbol)Connective1).UniqueIdName;
    else if (BasicDeclarations.SheetSymbolWorkspaceObjects.Contains(Connective2.ObjectKind))
        Prefix = ((SheetSymbol)Connective2).UniqueIdName;

    // The separator space is added only to a non-empty prefix. An empty prefix therefore gives
    // "Errors: found at ..." with a single space.
    if (!string.IsNullOrEmpty(Prefix))
        Prefix += " ";

    return "Unique Identifiers Errors: " + Prefix + "found at " + Connective1.GetLocationString()
        + " and " + Connective2.GetLocationString ();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
