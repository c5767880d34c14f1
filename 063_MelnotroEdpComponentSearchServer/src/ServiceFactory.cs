using Melnotro.Edp.Search.Common.Interfaces.Analytics;
using Melnotro.Edp.Search.Common.X2.Analytics;

namespace Melnotro.Edp.ComponentSearch.ServerWrapper
{
    /// <summary>
    /// Gives the services the server search's objects use: the analytics monitor that reports to
    /// the host.
    /// </summary>
    internal sealed class ServiceFactory
    {
        public static ServiceFactory Instance { get; } = new ServiceFactory();

        public IAnalyticsMonitor GetAnalyticsMonitor() => new AnalyticsMonitor();
    }
}
