namespace Melnotro.Edp.PartSearch.Interfaces
{
    /// <summary>The host's internal options that switch the part search's features: performance metrics, the simulation model preview, qualified models of the vault.</summary>
    public interface IInternalOptions
    {
        bool IsPerformanceMetricsEnabled { get; }

        bool ShowSimulationModelPreview { get; }

        bool IsEDMSQualifiedModelsEnabled { get; }
    }
}
