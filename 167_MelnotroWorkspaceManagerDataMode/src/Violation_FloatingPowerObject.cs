/*
 * Records a power object that connects to nothing. The constructor registers it as the only
 * related object and copies its location. GetState_ErrorDetails prints the object's descriptor and
 * that copied location through Violation.StringFromLocation.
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
internal class Violation_FloatingPowerObject : Violation
{
    /// <summary>
    /// Kept so the message can ask the object for its tree descriptor. The printed position comes
    /// from the violation's Location, not from this object.
    /// </summary>
    public PowerObject PowerObject { get; private set; }
//---------------------------------------------------------------------------
public Violation_FloatingPowerObject (Connective aDocument, PowerObject aPowerObject)
        : base(aDocument, RT_Workspace.TErrorKind.eError_FloatingPowerObject)
{
    this.PowerObject = aPowerObject;

    AddRelatedObject(this.PowerObject);
    this.Location = this.PowerObject.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Floating " + this.PowerObject.GetState_TreeDescriptorString() + " at " + Violation.StringFromLocation(this.Location);
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
