using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.X2.Analytics;

namespace Melnotro.Edp.ComponentSearch.View.Utils
{
    /// <summary>
    /// Gives the services the component search's views use: the analytics monitor that reports
    /// to the host, and the host's commands by tree name.
    /// </summary>
    internal sealed class ServiceFactory
    {
        private readonly DxpHelper dxpHelper = new DxpHelper();

        public static ServiceFactory Instance { get; } = new ServiceFactory();

        public IAnalyticsMonitor GetAnalyticsMonitor() => new AnalyticsMonitor();

        public DxpHelper GetDxpHelper() => dxpHelper;
    }
}
