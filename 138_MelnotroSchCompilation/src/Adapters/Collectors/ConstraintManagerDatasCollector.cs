/*
 * Converts the compiled constraints' cross-net differential pairs into constraint-manager data
 * objects, and does so only when the project's new constraints manager mode is on; otherwise it
 * returns an empty list. Null entries are dropped first, and each remaining pair is wrapped with
 * its scope, prefix, suffixes and first two cross-nets.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Edp.Classes.ConstraintManagerData;
using Melnotro.Sch.Core.Constraints.Interfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors;

public class ConstraintManagerDatasCollector
{
    private readonly DocumentFlattenedAdapter docFlattenedAdapter;

    public ConstraintManagerDatasCollector(DocumentFlattenedAdapter docFlattenedAdapter)
    {
        this.docFlattenedAdapter = docFlattenedAdapter;
    }

    public IReadOnlyList<IConstraintManagerData> Collect()
    {
        var collectedConstraintManagerDatas = new List<IConstraintManagerData>();

        if (!docFlattenedAdapter.Project.IsNewConstraintsManagerModeEnabled())
        {
            return collectedConstraintManagerDatas;
        }

        var xNetDiffPairs = docFlattenedAdapter.Project.CompiledData.ConstraintsData.XNetDiffPairs
            .Where(x => x != null)
            .ToList();
        for (int i = 0; i < xNetDiffPairs.Count; i++)
        {
            IConstraintxNetDiffPairData xNetDiffPair = xNetDiffPairs[i];
            // Only indexes 0 and 1 of XNets are read, so each pair needs at least two cross-nets
            // and any further ones are ignored.
            var newConstraintManagerDiffPairData = new ConstraintManagerxNetDiffPairData(
                xNetDiffPair.PackedScope,
                xNetDiffPair.DiffPairPrefix,
                xNetDiffPair.PositiveNetSuffix,
                xNetDiffPair.NegativeNetSuffix,
                xNetDiffPair.XNets[0],
                xNetDiffPair.XNets[1],
                docFlattenedAdapter);
            // The id is the position in the filtered list; for entries [a, null, b], a gets 0 and
            // b gets 1.
            newConstraintManagerDiffPairData.SetState_Id(i);
            collectedConstraintManagerDatas.Add(newConstraintManagerDiffPairData);
        }

        return collectedConstraintManagerDatas;
    }
}
