/*
 * Represents a reuse block that uses the item. It is displayed by its revision comment, or by the
 * item HRID when AsNullIfEmpty returns null for the comment.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedReuseBlock(VaultClient vaultClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation>? relations, int timesUsed) : WhereUsedData(vaultClient, effectiveRevision, relations, timesUsed, WhereUsedContentType.ReuseBlock)
{
    public override string Name
    {
        get
        {
            var name = EffectiveRevision.Comment.AsNullIfEmpty();

            return name ?? EffectiveRevision.ItemHRID;
        }
    }
}
