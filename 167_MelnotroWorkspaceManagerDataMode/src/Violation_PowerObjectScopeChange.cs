/*
 * Records a global power object reduced to local scope by a port. The constructor registers the
 * net, the power object and the port, in that order, and places the violation at the power object
 * rather than the port. The message gives the power object's ID and location and the port's
 * location.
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
internal class Violation_PowerObjectScopeChange : Violation
{
    public Net Net { get; private set; }
    public PowerObject PowerObject { get; private set; }
    public Port Port { get; private set; }
//---------------------------------------------------------------------------
public Violation_PowerObjectScopeChange (Connective aDocument, Net aNet, PowerObject aPowerObject, Port aPort)
        : base(aDocument, RT_Workspace.TErrorKind.eError_PowerObjectScopeChange)
{
    this.Net = aNet;
    this.PowerObject = aPowerObject;
    this.Port = aPort;

    AddRelatedObject(this.Net);
    AddRelatedObject(this.PowerObject);
    AddRelatedObject(this.Port);
    this.Location = this.PowerObject.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // The message has the shape "Global Power-Object <ID> at <location> has been reduced to local
    // level by presence of port at <port location>". The net does not appear in it.
    return "Global Power-Object " + this.PowerObject.ID + " at " + this.PowerObject.GetLocationString() + " has been reduced to local level by presence of port at " + this.Port.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
