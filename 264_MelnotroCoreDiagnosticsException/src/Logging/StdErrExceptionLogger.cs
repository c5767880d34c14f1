/*
 * Writes the given message and the exception's ToString text, which includes its type, message and
 * stack trace, to standard error.
 */
using System;

using static System.Console;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging
{
	public class StdErrExceptionLogger : IExceptionLogger
	{
		public static StdErrExceptionLogger Instance => lazyInstance.Value;

		public void LogException(string message, Exception exception)
		{
			Error.WriteLine($"Exception caught: {message}\nException information:\n{exception}");
		}

		private static readonly Lazy<StdErrExceptionLogger> lazyInstance = new Lazy<StdErrExceptionLogger>(() => new StdErrExceptionLogger());
	}
}
