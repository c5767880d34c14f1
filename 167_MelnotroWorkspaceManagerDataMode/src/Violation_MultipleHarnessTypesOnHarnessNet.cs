/*
 * Records a harness net whose items carry more than one harness type. The constructor gathers into
 * one string list every non-empty harness type from the net's items, removed items and removed
 * harness entries, plus the HarnessID of each harness connector. It registers the net first, then
 * each contributing object. GetState_ErrorDetails joins the collected types.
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
internal class Violation_MultipleHarnessTypesOnHarnessNet : Violation
{
    public Net Net {get; private set;}
    public DXP.TStringList HarnessTypes { get; private set; }
//---------------------------------------------------------------------------
public Violation_MultipleHarnessTypesOnHarnessNet (Connective aDocument, Net aNet)
        : base(aDocument, RT_Workspace.TErrorKind.MultipleHarnessTypesOnHarnessNet)
{
    // Sorted and duplicate-ignoring are set before any Add. A type seen on several items, for
    // example A on two items, is therefore kept once, and the list stays in sorted order.
    HarnessTypes = new DXP.TStringList();
    HarnessTypes.Sorted = true;
    HarnessTypes.Duplicates = DXP.Types.TDuplicates.dupIgnore;

    Net = aNet;
    AddRelatedObject(aNet);

    for (int i = 0, count = this.Net.NetItems.Count; i < count; ++i)
    {
        var item = (NetItem)this.Net.NetItems[i];
        if (!string.IsNullOrEmpty(item.HarnessType))
        {
            HarnessTypes.Add(item.HarnessType);
            AddRelatedObject(item);
        }
    }

    for (int i = 0, count = this.Net.RemovedNetItems.Count; i < count; ++i)
    {
        var item = (NetItem)this.Net.RemovedNetItems[i];
        if (!string.IsNullOrEmpty(item.HarnessType))
        {
            HarnessTypes.Add(item.HarnessType);
            AddRelatedObject(item);
        }
    }

    for (int i = 0, count = this.Net.RemovedHarnessEntries.Count; i < count; ++i)
    {
        var item = (NetItem)this.Net.RemovedHarnessEntries[i];
        if (!string.IsNullOrEmpty(item.HarnessType))
        {
            HarnessTypes.Add(item.HarnessType);
            AddRelatedObject(item);
        }
    }

    // Every connector contributes its HarnessID and is registered as a related object, without the
    // empty-string test applied to net items.
    for (int i = 0, count = this.Net.HarnessConnectors.Count; i < count; ++i)
    {
        var item = (HarnessConnectorInstance)this.Net.HarnessConnectors[i];
        HarnessTypes.Add(item.HarnessID);
        AddRelatedObject(item);
    }
}
//---------------------------------------------------------------------------
public override string GetState_ErrorDetails ()
{
    // Reads index 0 directly, so at least one type must have been collected. With types A, B and C
    // the text is "Multiple Harness Types on harness A, B, C".
    string result = "Multiple Harness Types on harness " + HarnessTypes[0];
    for (int i = 1, count = HarnessTypes.Count; i < count; ++i)
        result += ", " + HarnessTypes[i];
    return result;
}
//---------------------------------------------------------------------------
}
// class
}
// namespace
