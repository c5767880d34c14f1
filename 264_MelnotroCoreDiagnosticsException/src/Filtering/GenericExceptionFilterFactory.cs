/*
 * Supplies filters of any type that has a public parameterless constructor. Each factory object
 * builds its filter on first request and returns that same filter on every later call.
 */
using System;

namespace Melnotro.Core.Diagnostics.ExceptionHandling.Services.Filtering
{
	public class GenericExceptionFilterFactory<TExceptionFilter> : IExceptionFilterFactory
		where TExceptionFilter : IExceptionFilter, new()
	{
		public static GenericExceptionFilterFactory<TExceptionFilter> Instance => lazyInstance.Value;

		public IExceptionFilter CreateFilter()
		{
			// Because the filter is built lazily, there is one filter per factory object rather
			// than one per call.
			return lazyResult.Value;
		}

		private readonly Lazy<TExceptionFilter> lazyResult = new Lazy<TExceptionFilter>(() => new TExceptionFilter());

		private static readonly Lazy<GenericExceptionFilterFactory<TExceptionFilter>> lazyInstance = new Lazy<GenericExceptionFilterFactory<TExceptionFilter>>(() => new GenericExceptionFilterFactory<TExceptionFilter>());
	}
}
