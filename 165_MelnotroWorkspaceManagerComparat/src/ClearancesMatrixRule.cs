/*
 * Adds a snapshot of one clearances-matrix rule to what the Rule base reads: the from and to
 * scopes, the layer type and layer id, and the override clearance pairs string.
 */
using DXP;
using RT_Workspace;
using RT_PCB;

namespace Melnotro.WorkspaceManager.Comparators;

internal class ClearancesMatrixRule : Rule
{
    public IClearancesMatrixScope FromScope { get; }

    public IClearancesMatrixScope ToScope { get; }

    public int LayerType { get; }

    public uint LayerId { get; }

    public string OverrideClearancePairs { get; }

    public ClearancesMatrixRule(IClearancesMatrixRule clearancesMatrixRule)
        : base(clearancesMatrixRule)
    {
        FromScope = clearancesMatrixRule.DM_FromScope();
        ToScope = clearancesMatrixRule.DM_ToScope();
        LayerType = clearancesMatrixRule.DM_LayerType();
        LayerId = clearancesMatrixRule.DM_LayerId();
        // Passed through Unnull like the other string reads in these wrappers.
        OverrideClearancePairs = clearancesMatrixRule.DM_OverrideClearancePairs().Unnull();
    }
}
