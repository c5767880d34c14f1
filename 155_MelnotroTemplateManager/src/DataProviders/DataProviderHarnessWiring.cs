/*
 * Supplies harness wiring templates. Local files match the harness wiring extensions, and the
 * server list is read from configuration items of the harness schematic template type.
 */
using RT_CommonInterfaces;
using RT_Workspace;
using static Melnotro.TemplateManager.Common.Consts;
using Rt_EDMS;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderHarnessWiring : DataProviderBase
{
    protected override string[] FileTemplateExtensions => FileTemplateExtensionsHarnessWiring;

    public override TTemplateKind Kind => TTemplateKind.tkHarnessWiring;

    public override string ContentTypeGuid => "33763347-FD5F-4FB1-9020-5DE59F2B6441";

    protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
    {
        FillServerTemplateListFromConfiguration(
            TConfigItemType.ITEM_HARNESS_SCHEMATIC_TEMPLATE,
            TTemplateKind.tkHarnessWiring, forceRefresh, list);
    }

    /// <summary>
    /// Invalidates the same configuration item type that the fill reads, so the two overrides must
    /// change together.
    /// </summary>
    protected override void InvalidateServerCache()
    {
        InvalidateServerConfigurationItemList(TConfigItemType.ITEM_HARNESS_SCHEMATIC_TEMPLATE);
    }
}
