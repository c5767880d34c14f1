/*
 * Records an object lying off its sheet. The constructor registers the object as the only related
 * object and copies its location. The detail text puts "Off sheet" before the object's tree
 * descriptor and location string.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
using Melnotro.WorkspaceManager.Core;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_OffDocumentObject : Violation
{
    /// <summary>
    /// Any Connective may be reported; only its Location, GetState_TreeDescriptorString and
    /// GetLocationString are used. It must be non-null because its Location is read in the
    /// constructor.
    /// </summary>
    public Connective Connective { get; private set; }
//---------------------------------------------------------------------------
public Violation_OffDocumentObject (Connective aDocument, Connective aConnective)
        : base(aDocument, RT_Workspace.TErrorKind.eError_OffDocumentObject)
{
    this.Connective = aConnective;

    AddRelatedObject(this.Connective);
    this.Location = this.Connective.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Off sheet " + this.Connective.GetState_TreeDescriptorString() + " at " + this.Connective.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
