/*
 * Records a component whose footprint cannot be found, under the MissingFootprintLink error kind.
 * The constructor registers the component as the single related object and does not set a
 * location. The detail text names the component by its tree descriptor.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingFootprint : Violation
{
    public FullComponent Component = null;
//---------------------------------------------------------------------------
public Violation_MissingFootprint (Connective aDocument, FullComponent aComponent)
        : base(aDocument, RT_Workspace.TErrorKind.MissingFootprintLink)
{
    this.Component = aComponent;

    AddRelatedObject(this.Component);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // The message has the shape "Footprint of component <descriptor> cannot be found".
    return "Footprint of component " + this.Component.GetState_TreeDescriptorString() + " cannot be found";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
