/*
 * Runs an application entry action inside a try block, logs any failure and decides whether to
 * rethrow it. The logger and filter are fixed at construction. The parameterless constructor and
 * the shared Instance take them from GlobalLoggingState, which throws if no logger factory has
 * been set.
 */
using System;

using Melnotro.Core.Diagnostics.ExceptionHandling.Infrastructure;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Handling
{
	public class ExceptionHandlingService : IExceptionHandlingService
	{
		public ExceptionHandlingService()
			: this(GlobalLoggingState.ExceptionLoggerFactory.CreateLogger(), GlobalLoggingState.ExceptionFilterFactory.CreateFilter())
		{
		}

		public ExceptionHandlingService(IExceptionLogger exceptionLogger, IExceptionFilter exceptionFilter)
		{
			this.exceptionLogger = exceptionLogger ?? throw new ArgumentNullException(nameof(exceptionLogger));
			this.exceptionFilter = exceptionFilter ?? throw new ArgumentNullException(nameof(exceptionFilter));
		}

		public static IExceptionHandlingService Instance => lazyInstance.Value;

		public bool PerformBootstrap(Action action)
		{
			try
			{
				// A null action runs nothing and still counts as success.
				action?.Invoke();
				return true;
			}
			catch (Exception exception)
			{
				if (exceptionFilter.IsLoggable(exception))
				{
					exceptionLogger.LogException("Unhandled exception in the application bootstrap.", exception);
				}

				// Only an explicit false rethrows, and the bare throw keeps the original stack
				// trace; null and true both fall through to return false.
				if (exceptionFilter.IsSuppressible(exception) == false)
				{
					throw;
				}

				return false;
			}
		}

		private readonly IExceptionLogger exceptionLogger;
		private readonly IExceptionFilter exceptionFilter;

		/// <summary>
		/// Built on first access, so GlobalLoggingState must be configured before then; later Set
		/// calls do not change this instance.
		/// </summary>
		private static readonly Lazy<ExceptionHandlingService> lazyInstance = new Lazy<ExceptionHandlingService>(() => new ExceptionHandlingService());
	}
}
