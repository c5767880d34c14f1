/*
 * Represents a release source that uses the item. It is displayed by its revision HRID, falling
 * back to the base item HRID when AsNullIfEmpty returns null for it.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedReleaseSourceData(VaultClient vaultClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation>? relations, int timesUsed) : WhereUsedData(vaultClient, effectiveRevision, relations, timesUsed, WhereUsedContentType.ReleaseSource)
{
    public override string Name
    {
        get
        {
            var name = EffectiveRevision.HRID.AsNullIfEmpty();

            return name ?? base.Name;
        }
    }
}
