/*
 * Logs exceptions that no code caught. Setup attaches a handler to the current AppDomain. At each
 * event, the handler reads the filter and logger factories from GlobalLoggingState, so a logger
 * factory must be set before such an exception arrives.
 */
using System;

using Melnotro.Core.Diagnostics.ExceptionHandling.Infrastructure;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Handling
{
	public class AppDomainDiagnosticsService : IAppDomainDiagnosticsService
	{
		public static IAppDomainDiagnosticsService Instance => lazyInstance.Value;

		public void Setup()
		{
			// Each call adds another subscription, so calling Setup twice logs each exception
			// twice.
			AppDomain.CurrentDomain.UnhandledException += ExceptionErrorHandler;
		}

		public static void ExceptionErrorHandler(object sender, UnhandledExceptionEventArgs args)
		{
			// ExceptionObject may not be an Exception; in that case null reaches the filter and
			// the logger.
			var exception = args.ExceptionObject as Exception;

			if (GlobalLoggingState.ExceptionFilterFactory.CreateFilter().IsLoggable(exception))
			{
				// For example, a terminating error yields "Unhandled exception caught (terminal
				// error): ...".
				var additionalInformation = args.IsTerminating ? " (terminal error)" : string.Empty;

				GlobalLoggingState.ExceptionLoggerFactory.CreateLogger().LogException($"Unhandled exception caught{additionalInformation}: {exception?.Message}", exception);
			}
		}

		private static readonly Lazy<AppDomainDiagnosticsService> lazyInstance = new Lazy<AppDomainDiagnosticsService>(() => new AppDomainDiagnosticsService());
	}
}
