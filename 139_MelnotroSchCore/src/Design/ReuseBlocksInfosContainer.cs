/*
 * Groups reuse block infos with a map from part unique id to part info, and offers a deep copy
 * that hands back the shared Empty instance unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Core.Design;

public class ReuseBlocksInfosContainer
{
    /// <summary>
    /// Set only by the private constructor, so it is true only for Empty; a container built with
    /// empty lists through the public constructor still gets copied.
    /// </summary>
    private readonly bool isEmpty;
    public IReadOnlyList<ReuseBlockInfo> Infos {get;}
    public IReadOnlyDictionary<string, ReuseBlockPartInfo> PartsInfosMap {get;}

    public ReuseBlocksInfosContainer(IReadOnlyList<ReuseBlockInfo> infos, IReadOnlyDictionary<string, ReuseBlockPartInfo> partsInfosMap)
    {
        Infos = infos;
        PartsInfosMap = partsInfosMap;
    }

    private ReuseBlocksInfosContainer()
    {
        Infos = new List<ReuseBlockInfo>();
        PartsInfosMap = new Dictionary<string, ReuseBlockPartInfo>();
        isEmpty = true;
    }
    public static readonly ReuseBlocksInfosContainer Empty = new ReuseBlocksInfosContainer();

    public static ReuseBlocksInfosContainer CopyIfRequired(ReuseBlocksInfosContainer reuseBlocksInfosContainer)
    {
        if(reuseBlocksInfosContainer.isEmpty)
        {
            return Empty;
        }
        // Copies each block info, which copies its parts, then rebuilds the map from those copies
        // so it points at the new part objects; Add throws if two parts share a UniqueId.
        List<ReuseBlockInfo> infos = new List<ReuseBlockInfo>(reuseBlocksInfosContainer.Infos.Select(info => new ReuseBlockInfo(info)));
        Dictionary<string, ReuseBlockPartInfo> partsInfosMap = new Dictionary<string, ReuseBlockPartInfo>();
        foreach(ReuseBlockPartInfo partInfo in infos.SelectMany(info => info.PartsInfos))
        {
            partsInfosMap.Add(partInfo.UniqueId, partInfo);
        }
        return new ReuseBlocksInfosContainer(infos, partsInfosMap);
    }
}
