/*
 * Records an object placed off the grid. The constructor registers it as the only related object
 * and uses its location. The detail text gives its tree descriptor and location string after "Off
 * grid".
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
internal class Violation_OffGridObject : Violation
{
    /// <summary>
    /// Any Connective can be passed. It must be non-null because its Location is read at once.
    /// </summary>
    public Connective Connective { get; private set; }
//---------------------------------------------------------------------------
public Violation_OffGridObject (Connective aDocument, Connective aConnective)
        : base(aDocument, RT_Workspace.TErrorKind.eError_OffGridObject)
{
    this.Connective = aConnective;

    AddRelatedObject(this.Connective);
    this.Location = this.Connective.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Off grid " + this.Connective.GetState_TreeDescriptorString() + " at " + this.Connective.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
