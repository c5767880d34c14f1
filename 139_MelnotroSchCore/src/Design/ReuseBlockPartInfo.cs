/*
 * Wraps one reuse block part's schematic data, caching its presence flag and unique ids with null
 * ids turned into empty strings.
 */
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.Design;

public class ReuseBlockPartInfo
{
    public ISchDataReuseBlockPartInfo SchData { get; }
    public bool IsPresent { get; private set; }

    public string UniqueId { get; }
    public string UniqueIdInReuseBlock {get; }

    public ReuseBlockPartInfo(ISchDataReuseBlockPartInfo schData)
    {
        SchData = schData;
        IsPresent = schData.IsPresent;
        UniqueId = schData.GetUniqueId() ?? string.Empty;
        UniqueIdInReuseBlock = schData.GetUniqueIdInReuseBlock() ?? string.Empty;
    }

    public ReuseBlockPartInfo(ReuseBlockPartInfo reuseBlockPartInfo)
    {
        SchData = reuseBlockPartInfo.SchData;
        IsPresent = reuseBlockPartInfo.IsPresent;
        UniqueId = reuseBlockPartInfo.UniqueId;
        UniqueIdInReuseBlock = reuseBlockPartInfo.UniqueIdInReuseBlock;
    }

    /// <summary>
    /// Updates both the cached flag and the underlying SchData; copies that share SchData see the
    /// change there but keep their own cached flag.
    /// </summary>
    public void SetIsPresent(bool isPresent)
    {
        IsPresent = isPresent;
        SchData.IsPresent = isPresent;
    }
}
