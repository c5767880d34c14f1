/*
 * Records a component whose sub-project is missing. The constructor registers the component and
 * copies its location. The detail text combines the component's SubProject() value with its
 * physical designator.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MissingChildProject : Violation
{
    public FullComponent Component = null;
//---------------------------------------------------------------------------
public Violation_MissingChildProject (Connective aDocument, FullComponent aComponent)
        : base(aDocument, RT_Workspace.TErrorKind.eError_MissingChildProject)
{
    this.Component = aComponent;

    AddRelatedObject(this.Component);
    this.Location = this.Component.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // Uses PhysicalDesignator rather than the tree descriptor, giving "Missing sub-Project in
    // <sub-project> in part <designator>".
    return "Missing sub-Project in " + this.Component.SubProject() + " in part " + this.Component.PhysicalDesignator;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
