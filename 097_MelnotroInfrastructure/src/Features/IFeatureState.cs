namespace Melnotro.Infrastructure.Features
{
    /// <summary>
    /// A feature the manager knows and whether it can be used now.
    /// </summary>
    public interface IFeatureState
    {
        IFeatureDescriptor FeatureDescriptor { get; }

        bool IsAvailable { get; }
    }
}
