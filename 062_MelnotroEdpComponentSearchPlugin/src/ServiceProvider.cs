using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.X2.Analytics;

namespace Melnotro.Edp.ComponentSearch.Plugin;

/// <summary>
/// The services the component search plug-in hands the search's parts: the analytics monitor
/// reporting to the host and the host's command trees.
/// </summary>
internal sealed class ServiceProvider : Interfaces.IServiceProvider
{
    private readonly DxpHelper dxpHelper = new();

    public IAnalyticsMonitor GetAnalyticsMonitor() => new AnalyticsMonitor();

    public IDxpHelperCommon GetDxpHelper() => dxpHelper;
}
