/*
 * Records a component with an out-of-date revision. The constructor registers only the component
 * and sets no location. The message builds a prefix from the component's physical designator and
 * location string, then appends the inherited ErrorDetails text, which this class never sets.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_OutOfDateRevision : Violation
{
    public FullComponent Component { get; private set; }
//---------------------------------------------------------------------------
public Violation_OutOfDateRevision (Connective aDocument, FullComponent aComponent)
        : base(aDocument, RT_Workspace.TErrorKind.eError_OutOfDateRevision)
{
    this.Component = aComponent;

    AddRelatedObject(this.Component);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Component " + Component.PhysicalDesignator + " at " + Component.GetLocationString() + ": " + this.ErrorDetails;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
