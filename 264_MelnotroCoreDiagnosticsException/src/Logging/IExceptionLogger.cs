using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging
{
	/// <summary>
	/// Exception logger.
	/// </summary>
	public interface IExceptionLogger
	{
		/// <summary>
		/// Logs exception with the given message.
		/// </summary>
		/// <param name="message">Message to log.</param>
		/// <param name="exception">Exception to log.</param>
		void LogException(string message, Exception exception);
	}
}
