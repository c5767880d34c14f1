/*
 * Read-only description of a dissolved reuse block, built entirely from its sheet data. Object
 * unique ids become Layer2Id values, missing server, vault, item and snippet identifiers become
 * empty strings, and parameters are copied into a dictionary keyed without regard to case. Block
 * data is always null, power object name mappings are always empty and IsDissolved is always true.
 * A static helper builds one instance for each dissolved block listed on a sheet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Core.Design;

public class DissolvedReuseBlockInfo : IdentifiableObject, IReuseBlockImplementation
{
    public ISchDataReuseBlockImplementationInfo SchData { get; }

    public string Designator { get; }

    public string Description { get; }

    public IReadOnlyList<Layer2Id> ReuseBlockObjects { get; }

    public string BlockName { get; }

    public string BlockVaultGuid { get; }

    public string BlockItemGuid { get; }

    public string BlockItemRevisionGuid { get; }

    public string BlockItemRevisionHrid { get; }

    public string SelectedPcbVaultGuid { get; }

    public string SelectedPcbItemGuid { get; }

    public string SelectedPcbItemRevisionGuid { get; }

    public ReuseBlockData ReuseBlockData => null;

    public IReadOnlyDictionary<string, string> PowerObjectsNameMappings => global::System.Collections.Immutable.ImmutableDictionary<string, string>.Empty;

    public bool IsDissolved => true;

    public IReadOnlyDictionary<string, string> Parameters { get; }

    public DissolvedReuseBlockInfo(ISchDataReuseBlockImplementationInfo schData)
    : base(new Layer2Id(schData.ReuseBlockId))
    {
        SchData = schData;
        // Designator takes the source's BlockName, while the BlockName property below comes from
        // BlockServerName, so the two hold different source fields.
        Designator = schData.BlockName;
        Description = schData.BlockDescription;
        ReuseBlockObjects = schData.ObjectsUniqueId.Select((string objUniqueId) => new Layer2Id(objUniqueId)).ToList();
        BlockName = schData.BlockServerName ?? string.Empty;
        BlockVaultGuid = schData.BlockVaultGuid ?? string.Empty;
        BlockItemGuid = schData.BlockItemGuid ?? string.Empty;
        BlockItemRevisionGuid = schData.BlockItemRevisionGuid ?? string.Empty;
        BlockItemRevisionHrid = schData.DesignItemId ?? string.Empty;
        SelectedPcbVaultGuid = schData.PcbSnippetVaultGuid ?? string.Empty;
        SelectedPcbItemGuid = schData.PcbSnippetItemGuid ?? string.Empty;
        SelectedPcbItemRevisionGuid = schData.PcbSnippetItemRevisionGuid ?? string.Empty;
        // ToDictionary throws if two keys differ only in case, because the comparer treats them as
        // the same key.
        Parameters = schData.Parameters.ToDictionary((KeyValuePair<string, string> param) => param.Key, (KeyValuePair<string, string> param) => param.Value, StringComparer.OrdinalIgnoreCase);
    }

    public static IReadOnlyList<DissolvedReuseBlockInfo> GetDissolvedReuseBlocksInfos(ISchDataSheet schDataSheet)
    {
        // ToList materialises the result, so each call builds fresh instances and later reads do
        // not rerun the projection.
        return schDataSheet.DissolvedReuseBlocks.Select((ISchDataReuseBlockImplementationInfo schData) => new DissolvedReuseBlockInfo(schData)).ToList();
    }
}
