using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering
{
	/// <summary>
	/// Exception filter.
	/// </summary>
	public interface IExceptionFilter
    {
	    /// <summary>
	    /// Whether this exception should be logged or not.
	    /// </summary>
	    /// <param name="exception">Exception.</param>
	    bool IsLoggable(Exception exception);

		/// <summary>
		/// Whether this exception should be suppressed or not.
		/// <c>null</c> or <c>true</c> - exception will be suppressed,
		/// <c>false</c> - exception will be thrown again.
		/// </summary>
		/// <param name="exception">Exception.</param>
		bool? IsSuppressible(Exception exception);
    }
}
