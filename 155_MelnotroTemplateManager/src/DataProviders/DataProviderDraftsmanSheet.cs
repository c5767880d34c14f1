/*
 * Supplies draftsman sheet templates. Local files are matched by the draftsman sheet extensions,
 * and the server list comes from a search using the content type id declared here, with the
 * forced-refresh flag passed through.
 */
using RT_CommonInterfaces;
using RT_Workspace;
using static Melnotro.TemplateManager.Common.Consts;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderDraftsmanSheet : DataProviderBase
{
    protected override string[] FileTemplateExtensions => FileTemplateExtensionsDraftsmanSheet;

    public override TTemplateKind Kind => TTemplateKind.tkDraftsmanSheet;

    public override string ContentTypeGuid => "BE8AD047-6E27-492B-A6D4-89F83F75E362";

    protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
    {
        FillServerTemplateListFromSearch(ContentTypeGuid, Kind, forceRefresh, list);
    }
}
