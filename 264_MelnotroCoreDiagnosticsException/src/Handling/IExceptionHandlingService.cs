using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Handling
{
	/// <summary>
	/// Exception handling service.
	/// </summary>
	public interface IExceptionHandlingService
	{
		/// <summary>
		/// Performs the application bootstrap with the exception handling.
		/// </summary>
		/// <param name="action">Preferably, main application entry point.</param>
		/// <returns><c>true</c> if application bootstrap was performed successfully, <c>false</c> in case of exception.</returns>
		bool PerformBootstrap(Action action);
	}
}
