/*
 * Records a component with two duplicate sub-parts. The constructor stores the component and both
 * parts and registers them as related objects, component first. It places the violation at the
 * first part. The detail text names the component by its tree descriptor and gives the locations
 * of the two parts.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_DuplicateSubParts : Violation
{
    /// <summary>
    /// Owning component. Only its descriptor appears in the message; the two parts contribute their
    /// locations.
    /// </summary>
    public FullComponent Component = null;
    public Part Part1 = null;
    public Part Part2 = null;
//---------------------------------------------------------------------------
public Violation_DuplicateSubParts (Connective aDocument, FullComponent aComponent, Part aPart1, Part aPart2)
        : base(aDocument, RT_Workspace.TErrorKind.eDuplicateSubParts)
{
    this.Component = aComponent;
    this.Part1 = aPart1;
    this.Part2 = aPart2;

    AddRelatedObject(this.Component);
    AddRelatedObject(this.Part1);
    AddRelatedObject(this.Part2);
    this.Location = this.Part1.Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    return "Component " + this.Component.GetState_TreeDescriptorString() + " has duplicate sub-parts " + " at " + this.Part1.GetLocationString()
        + " and " + this.Part2.GetLocationString();
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
