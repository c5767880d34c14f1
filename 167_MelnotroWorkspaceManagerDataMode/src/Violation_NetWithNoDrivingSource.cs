/*
 * Records a net with no driving source. The constructor registers the net first, then all pins
 * from Net.Pins(), and places the violation at the first pin if there is one. The detail text
 * lists the entries after the net by their tree descriptors.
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
internal class Violation_NetWithNoDrivingSource : Violation
{
    public Net Net = null;
//---------------------------------------------------------------------------
public Violation_NetWithNoDrivingSource (Connective aDocument, Net aNet)
        : base(aDocument, RT_Workspace.TErrorKind.eError_NetWithNoDrivingSource)
{
    this.Net = aNet;

    AddRelatedObject(this.Net);
    AddRelatedObjectsFromAnotherList(this.Net.Pins());
    // Pins() is called again for the count and for the first element. An empty list leaves the
    // location unassigned here.
    if (this.Net.Pins().Count > 0)
        this.Location = ((Pin)this.Net.Pins()[0]).Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    var result = "Net " + this.Net.GetState_FullNetName() + " has no driving source (";

    // Skips index 0, which is the net. With pins P1 and P2 the text ends in "(P1,P2)"; with no
    // pins it ends in "()".
    for (int i = 1, count = RelatedObjects.Count; i < count; ++i)
    {
        result += ((Connective)this.RelatedObjects[i]).GetState_TreeDescriptorString();
        if (i != RelatedObjects.Count - 1)
            result += ",";
    }

    return result + ")";
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
