/*
 * Supplies harness layout templates. Local files match the harness layout extensions, and the
 * server list is read from configuration items of the harness drawing template type.
 */
using RT_CommonInterfaces;
using RT_Workspace;
using static Melnotro.TemplateManager.Common.Consts;
using Rt_EDMS;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderHarnessLayout : DataProviderBase
{
    protected override string[] FileTemplateExtensions => FileTemplateExtensionsHarnessLayout;

    public override TTemplateKind Kind => TTemplateKind.tkHarnessLayout;

    public override string ContentTypeGuid => "DC69385D-F6CD-45A3-B0D5-2907A7CC5F5A";

    protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
    {
        FillServerTemplateListFromConfiguration(
            TConfigItemType.ITEM_HARNESS_DRAWING_TEMPLATE,
            TTemplateKind.tkHarnessLayout, forceRefresh, list);
    }

    /// <summary>
    /// Invalidates the same configuration item type that the fill reads, so the two overrides must
    /// change together.
    /// </summary>
    protected override void InvalidateServerCache()
    {
        InvalidateServerConfigurationItemList(TConfigItemType.ITEM_HARNESS_DRAWING_TEMPLATE);
    }
}
