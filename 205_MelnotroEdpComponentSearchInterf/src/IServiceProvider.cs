using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Analytics;

namespace Melnotro.Edp.ComponentSearch.Interfaces;

/// <summary>The services of the component search: the host's analytics and its command trees.</summary>
public interface IServiceProvider
{
    IAnalyticsMonitor GetAnalyticsMonitor();

    IDxpHelperCommon GetDxpHelper();
}
