/*
 * Records a net whose input pins float. The constructor registers the net first and then every pin
 * from Net.Pins(). If there is at least one pin, the violation is placed at the first one. The
 * detail text lists the related objects that follow the net.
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
internal class Violation_FloatingInputPinsOnNet : Violation
{
    public Net Net { get; private set; }
//---------------------------------------------------------------------------
public Violation_FloatingInputPinsOnNet (Connective aDocument, Net aNet)
        : base(aDocument, RT_Workspace.TErrorKind.eError_FloatingInputPinsOnNet)
{
    this.Net = aNet;

    AddRelatedObject(this.Net);
    AddRelatedObjectsFromAnotherList(this.Net.Pins());
    // This guard stops an empty pin list from being indexed at [0]. With no pins, no location is
    // assigned here.
    if (this.Net.Pins().Count > 0)
        this.Location = ((Pin)this.Net.Pins()[0]).Location;
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    var result = "Net " + this.Net.GetState_FullNetName() + " contains floating input pins (";

    // The loop starts at 1 to skip the net, which was registered first. With the net plus pins P1,
    // P2 and P3, commas go after P1 and P2 only, giving "(P1,P2,P3)". With no pins the text ends
    // in "()".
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
