/*
 * Supplies draftsman document templates. Local files are matched by the draftsman document
 * extensions, and the server list comes from a search using the content type id declared here,
 * with the forced-refresh flag passed through.
 */
using RT_CommonInterfaces;
using RT_Workspace;
using static Melnotro.TemplateManager.Common.Consts;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderDraftsmanDocument : DataProviderBase
{
    protected override string[] FileTemplateExtensions => FileTemplateExtensionsDraftsmanDocument;

    public override TTemplateKind Kind => TTemplateKind.tkDraftsmanDocument;

    public override string ContentTypeGuid => "AF3131C3-D4E7-446B-9AB4-E602454698AC";

    protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
    {
        FillServerTemplateListFromSearch(ContentTypeGuid, Kind, forceRefresh, list);
    }
}
