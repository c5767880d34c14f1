/*
 * Snapshot of a reuse block read from its schematic data: block and selected PCB identifiers, with
 * null getter results turned into empty strings, plus the infos of its parts.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.Design;

public class ReuseBlockInfo
{
    public ISchDataReuseBlockInfo SchData { get; }

    /// <summary>
    /// True when any part is not present, and false when there are no parts; it is evaluated on
    /// each read, so it follows SetIsPresent calls on the parts.
    /// </summary>
    public bool IsDissolved => PartsInfos.Any(partInfo => !partInfo.IsPresent);

    public string Id { get; }

    public string VaultGuid { get; }
    public string ItemGuid { get; }
    public string ItemRevisionGuid { get; }

    public string SelectedPCBVaultGuid { get; }
    public string SelectedPCBItemGuid { get; }
    public string SelectedPCBItemRevisionGuid { get; }
    public IReadOnlyList<ReuseBlockPartInfo> PartsInfos { get; }

    public ReuseBlockInfo(ISchDataReuseBlockInfo schData, IReadOnlyList<ReuseBlockPartInfo> partsInfos)
    {
        SchData = schData;
        Id = schData.GetId() ?? string.Empty;
        VaultGuid = schData.GetBlockVaultGuid() ?? string.Empty;
        ItemGuid = schData.GetBlockItemGuid() ?? string.Empty;
        ItemRevisionGuid = schData.GetBlockItemRevisionGuid() ?? string.Empty;
        SelectedPCBVaultGuid = schData.GetPcbSnippetVaultGuid() ?? string.Empty;
        SelectedPCBItemGuid = schData.GetPcbSnippetItemGuid() ?? string.Empty;
        SelectedPCBItemRevisionGuid = schData.GetPcbSnippetItemRevisionGuid() ?? string.Empty;
        PartsInfos = partsInfos;
    }

    public ReuseBlockInfo(ReuseBlockInfo reuseBlockInfo)
    {
        SchData = reuseBlockInfo.SchData;
        Id = reuseBlockInfo.Id;
        VaultGuid = reuseBlockInfo.VaultGuid;
        ItemGuid = reuseBlockInfo.ItemGuid;
        ItemRevisionGuid = reuseBlockInfo.ItemRevisionGuid;
        SelectedPCBVaultGuid = reuseBlockInfo.SelectedPCBVaultGuid;
        SelectedPCBItemGuid = reuseBlockInfo.SelectedPCBItemGuid;
        SelectedPCBItemRevisionGuid = reuseBlockInfo.SelectedPCBItemRevisionGuid;
        // Part infos are copied one by one, so the copy's presence flags change independently;
        // SchData still refers to the same underlying object as in the source.
        PartsInfos = new List<ReuseBlockPartInfo>(reuseBlockInfo.PartsInfos.Select(partInfo => new ReuseBlockPartInfo(partInfo)));
    }
}
