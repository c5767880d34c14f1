/*
 * Represents one project variant listed under a project. It reuses the project's revision, carries
 * no relations, shows the variant name and cannot be navigated to as a revision.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedProjectVariantData(VaultClient vaultClient, VaultItemRevision effectiveRevision, string variantName, WhereUsedContentType contentType) : WhereUsedData(vaultClient, effectiveRevision, null, 0, contentType)
{
    private readonly string variantName = variantName;

    public override string Name
    {
        get
        {
            return variantName;
        }
    }

    public override bool CanNavigateToRevision
    {
        get
        {
            return false;
        }
    }
}
