/*
 * Holds one net's result, splitting failed vias from its other violations, with an overall pass
 * flag.
 */
namespace PDNAnalyzer.Contracts.DataModel
{
    public interface INetResultDataModel
    {
        string Net { get; }

        IEnumerable<IViaResultDataModel> FailedVias { get; }

        IEnumerable<IPDNAViolation> NonViaViolations { get; }

        bool IsPassCriteria { get; }
    }
}
