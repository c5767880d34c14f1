/*
 * Hands out standard-error loggers. Each factory object builds one logger on first request and
 * returns it on every later call. That logger is a separate object from
 * StdErrExceptionLogger.Instance.
 */
using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging
{
	public class StdErrExceptionLoggerFactory : IExceptionLoggerFactory
	{
		public static StdErrExceptionLoggerFactory Instance => lazyInstance.Value;

		public IExceptionLogger CreateLogger()
		{
			return lazyLogger.Value;
		}

		private readonly Lazy<StdErrExceptionLogger> lazyLogger = new Lazy<StdErrExceptionLogger>(() => new StdErrExceptionLogger());

		private static readonly Lazy<StdErrExceptionLoggerFactory> lazyInstance = new Lazy<StdErrExceptionLoggerFactory>(() => new StdErrExceptionLoggerFactory());
	}
}
