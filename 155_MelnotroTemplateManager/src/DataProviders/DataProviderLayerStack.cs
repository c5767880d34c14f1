/*
 * Supplies layer stack templates, keeping the base class file extensions and reading server
 * templates from the configurations item type.
 */
using RT_CommonInterfaces;
using RT_Workspace;
using Rt_EDMS;

namespace Melnotro.TemplateManager.DataProviders;

public class DataProviderLayerStack : DataProviderBase
{
    public override TTemplateKind Kind => TTemplateKind.tkLayerStack;

    public override string ContentTypeGuid => "CF332978-0B52-4C68-96D3-C08953FA6EEE";

    protected override void FillServerTemplateList(bool forceRefresh, IInterfaces list)
    {
        FillServerTemplateListFromConfiguration(TConfigItemType.ITEM_CONFIGURATIONS, TTemplateKind.tkLayerStack,
            forceRefresh, list);
    }

    /// <summary>
    /// Invalidates the configuration item type that the fill reads, so both overrides must name the
    /// same type.
    /// </summary>
    protected override void InvalidateServerCache()
    {
        InvalidateServerConfigurationItemList(TConfigItemType.ITEM_CONFIGURATIONS);
    }
}
