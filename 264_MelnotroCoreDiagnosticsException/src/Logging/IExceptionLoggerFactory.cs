namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging
{
	/// <summary>
	/// Exception logger factory.
	/// </summary>
	public interface IExceptionLoggerFactory
	{
		/// <summary>
		/// Creates exception logger.
		/// </summary>
		IExceptionLogger CreateLogger();
	}
}
