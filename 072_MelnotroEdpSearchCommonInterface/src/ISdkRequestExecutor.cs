namespace Melnotro.Edp.Search.Common.Interfaces;

/// <summary>
/// Runs the searches' requests through the host's SDKs (X2); handed to the local library sources.
/// </summary>
public interface ISdkRequestExecutor
{
}
