
namespace Melnotro.WorkspaceManager.DataModel;

using RT_Workspace;
using WS_Interfaces;

internal class ClearancesMatrixRule : LogicalRule
{
    public ClearancesMatrixScope FromScope { get; set; }

    public ClearancesMatrixScope ToScope { get; set; }

    public int LayerType { get; set; }

    public uint LayerId { get; set; }

    //    @also same net
    public bool SameNet { get; set; }

    // For plane connect style section, the tag values can contain tag values of other pair with same scope
    // For all other sections, the Tag values of all pairs in the section are combined
    public string OverrideClearancePairs { get; set; }

    /// <summary>
    /// The object kind set here is ePadPasteSolderExpansionRule, not a clearance-specific id.
    /// </summary>
    public ClearancesMatrixRule(Connective aDocument, RT_PCB.TRuleKind aRuleKind)
        : base(aDocument, aRuleKind)
    {
        this.ObjectKind = TWorkspaceObjectId.eIdRule;
    }

    protected override IAdapter DoCreateAdapter()
    {
        return new ClearancesMatrixRuleAdapter(this);
    }
}
