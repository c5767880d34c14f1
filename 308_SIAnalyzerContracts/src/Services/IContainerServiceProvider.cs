namespace SIAnalyzer.Contracts.Services;

/// <summary>
/// Provides an interface for AutoFac registration.
/// </summary>
public interface IContainerServiceProvider
{
    /// <summary>
    /// Adds this module's registrations to the container builder. It is typed as object so that the
    /// contracts do not depend on the container library, so an implementation has to cast it to the
    /// builder type it expects.
    /// </summary>
    void Register(object containerBuilder);
}
