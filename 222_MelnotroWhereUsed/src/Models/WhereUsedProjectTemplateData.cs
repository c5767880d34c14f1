/*
 * Represents a project template that uses the item. It is tagged with the Project content type,
 * and its preview always fails with a localized error message without making any vault call.
 */
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.VaultServiceProxy;
using Melnotro.WhereUsed.Interfaces;

namespace Melnotro.WhereUsed.Models;

public class WhereUsedProjectTemplateData(VaultClient vaultClient, VaultItemRevision effectiveRevision, List<WhereUsedRelation>? relations, int timesUsed) : WhereUsedData(vaultClient, effectiveRevision, relations, timesUsed, WhereUsedContentType.Project)
{
    protected override WhereUsedPreview DoGetWhereUsedPreview()
    {
        return new WhereUsedPreview { Success = false, ErrorMessage = I18nResources.WhereUsedErrorMessage };
    }
}
