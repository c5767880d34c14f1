/*
 * Default filter: logs every exception and, by returning null, leaves each one suppressed.
 */
using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering
{
	public class NullExceptionFilter : IExceptionFilter
	{
		public bool IsLoggable(Exception exception)
		{
			return true;
		}

		public bool? IsSuppressible(Exception exception)
		{
			return null;
		}
	}
}
