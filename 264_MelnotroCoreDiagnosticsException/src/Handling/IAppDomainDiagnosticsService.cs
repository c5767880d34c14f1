namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Handling
{
	/// <summary>
	/// AppDomain's diagnostics service.
	/// </summary>
	public interface IAppDomainDiagnosticsService
    {
	    /// <summary>
	    /// Sets up event that is required to handle exceptions on AppDomain level.
	    /// </summary>
	    void Setup();
	}
}
