/*
 * Turns the reuse-block records of a data sheet into a ReuseBlocksInfosContainer. Each block
 * record is wrapped in a ReuseBlockInfo with its own part list, and every part is also indexed by
 * its UniqueId in one map shared across all blocks.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.DesignUtils;

public static class ReuseBlocksInfosContainerBuilder
{
    public static ReuseBlocksInfosContainer Build(ISchDataSheet dataSheet)
    {
        var schDataReuseBlockInfos = dataSheet.GetReuseBlockInfoList();
        // A sheet with no reuse blocks returns the shared Empty container instead of building
        // empty collections.
        if (schDataReuseBlockInfos.Count == 0)
        {
            return ReuseBlocksInfosContainer.Empty;
        }

        var reuseBlocksInfos = new List<ReuseBlockInfo>();
        var reuseBlocksPartsInfosMap = new Dictionary<string, ReuseBlockPartInfo>();
        foreach (var dataReuseBlockInfo in schDataReuseBlockInfos)
        {
            var parts = BuildPartsInfos(dataReuseBlockInfo, reuseBlocksPartsInfosMap);
            var reuseBlockInfo = new ReuseBlockInfo(dataReuseBlockInfo, parts);
            reuseBlocksInfos.Add(reuseBlockInfo);
        }

        return new ReuseBlocksInfosContainer(reuseBlocksInfos, reuseBlocksPartsInfosMap);
    }

    private static IReadOnlyList<ReuseBlockPartInfo> BuildPartsInfos(
        ISchDataReuseBlockInfo dataReuseBlockInfo,
        Dictionary<string, ReuseBlockPartInfo> reuseBlocksPartsInfosMap
    )
    {
        var partsInfos = new List<ReuseBlockPartInfo>();
        foreach (var dataReuseBlockPartInfo in dataReuseBlockInfo.GetPartInfoList())
        {
            var partInfo = new ReuseBlockPartInfo(dataReuseBlockPartInfo);
            partsInfos.Add(partInfo);
            // Dictionary.Add throws ArgumentException when a UniqueId repeats, even across
            // different blocks, so part ids must be unique sheet-wide for Build to finish.
            reuseBlocksPartsInfosMap.Add(partInfo.UniqueId, partInfo);
        }

        return partsInfos;
    }
}
