/*
 * A contract for a cache of probe descriptions kept per network. Probes are added and removed
 * against an INetworkDataModel, read back as an array, and cleared all at once.
 */
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Reporting;

namespace PDNAnalyzer.Contracts.Services
{
    public interface IReportProbeCacheService
    {
        void RemoveProbe(INetworkDataModel network, IProbeDescription probe);

        void AddProbe(INetworkDataModel network, IProbeDescription description);

        IProbeDescription[] GetProbes(INetworkDataModel network);

        void ClearCache();
    }
}
