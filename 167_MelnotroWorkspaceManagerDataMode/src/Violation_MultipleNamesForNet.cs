/*
 * Records a net known by several names. The constructor registers the net and then every entry of
 * the differentNames list. GetState_ErrorDetails lists the related objects after the net by their
 * tree descriptors.
 */
using Melnotro.Edp.Interfaces.WorkspaceManager;
using Melnotro.Edp.Interfaces.WorkspaceManager.Comp;
using Melnotro.Edp.Interfaces.WorkspaceManager.Db;
using Melnotro.Edp.Interfaces.WorkspaceManager.SCH;
using Melnotro.Edp.Interfaces.WorkspaceManager.Topo;
//---------------------------------------------------------------------------


namespace Melnotro.WorkspaceManager.DataModel
{
internal class Violation_MultipleNamesForNet : Violation
{
    public Net Net { get; private set; }

//---------------------------------------------------------------------------
public Violation_MultipleNamesForNet (Connective aDocument, Net aNet, ConnectiveList differentNames)
        : base(aDocument, RT_Workspace.TErrorKind.eMultipleNetNames)
{
    this.Net = aNet;

    AddRelatedObject(this.Net);
    AddRelatedObjectsFromAnotherList(differentNames);
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    var result = "Nets " + this.Net.GetState_TreeDescriptorString() + " has multiple names (";

    // Index 0 is the net, registered first, so the loop starts at 1. Each later entry is cast to
    // NetItem, so differentNames must hold net items. With names N1 and N2 the text ends in
    // "(N1,N2)".
    for (int i = 1, count = RelatedObjects.Count; i < count; ++i)
    {
        result += ((NetItem)this.RelatedObjects[i]).GetState_TreeDescriptorString();
        if (i != RelatedObjects.Count - 1)
            result += ",";
    }

    return result + ")";
}
}
// class
}
// namespace
