/*
 * Holds the process-wide logger and filter factories that the handling services read. One lock
 * guards both, so reads and Set calls on different threads see a consistent value. Reading the
 * logger factory before it is set throws. The filter factory instead falls back to a
 * NullExceptionFilter factory on first read.
 */
using System;

using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering;
using Melnotro.Core.Diagnostics.ExceptionHandling.Services.Logging;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Infrastructure
{
	public static class GlobalLoggingState
	{
		private static readonly object syncObject = new object();

		private static IExceptionLoggerFactory exceptionLoggerFactory;
		private static IExceptionFilterFactory exceptionFilterFactory;

		public static IExceptionLoggerFactory ExceptionLoggerFactory
		{
			get
			{
				lock (syncObject)
				{
					if (exceptionLoggerFactory == null)
					{
						throw new InvalidOperationException("Global ExceptionLoggerFactory is not set.");
					}

					return exceptionLoggerFactory;
				}
			}
		}

		public static bool IsExceptionLoggerFactorySet
		{
			get
			{
				lock (syncObject)
				{
					return exceptionLoggerFactory != null;
				}
			}
		}

		public static IExceptionFilterFactory ExceptionFilterFactory
		{
			get
			{
				lock (syncObject)
				{
					// The default is stored, so later reads return that same factory until Set
					// replaces it.
					return exceptionFilterFactory ??
						(exceptionFilterFactory = new GenericExceptionFilterFactory<NullExceptionFilter>());
				}
			}
		}

		public static void Set(IExceptionLoggerFactory loggerFactory)
		{
			lock (syncObject)
			{
				// Passing null unsets the logger factory; IsExceptionLoggerFactorySet lets callers
				// check for this without catching.
				exceptionLoggerFactory = loggerFactory;
			}
		}

		public static void Set(IExceptionFilterFactory filterFactory)
		{
			lock (syncObject)
			{
				// Passing null here makes the next read create the default again.
				exceptionFilterFactory = filterFactory;
			}
		}
	}
}
