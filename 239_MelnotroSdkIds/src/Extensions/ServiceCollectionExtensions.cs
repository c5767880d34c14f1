/*
 * Registers the event-channel services in a dependency injection container, adding telemetry
 * singletons and a fallback generic logger only where the caller has not already registered them.
 * TryAdd leaves earlier registrations in place, but the services in the final chain use plain
 * AddSingleton, so calling this twice adds a second descriptor for each of them. The caller's
 * session cleaner is registered as the given instance, so the container hands back that same
 * object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Core.Diagnostics.ExceptionHandling.Infrastructure;
using Melnotro.Core.Diagnostics.Telemetry.Services;
using Melnotro.Sdk.Ids.Models.ValueObjects;
using Melnotro.Sdk.Ids.Services.Clients;
using Melnotro.Sdk.Ids.Services.EventChannels;
using Melnotro.Sdk.Ids.Services.Processing;
using Melnotro.Sdk.Ids.Services.Repositories;
using Melnotro.Sdk.Ids.Services.SignalR;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Melnotro.Sdk.Ids.Extensions
{
	public static class ServiceCollectionExtensions
	{
		public static IServiceCollection AddIdsEvents(this IServiceCollection collection,
			ICollectionCleaner<SessionDataKey> sessionDataCollection)
		{
			collection.TryAddSingleton<ITelemetryMetricService>(TelemetryMetricService.Instance);
			collection.TryAddSingleton<ITelemetryEventService>(TelemetryEventService.Instance);

			// The open-generic ILogger<> fallback is considered only when no ILoggerFactory is
			// registered, and TryAdd also skips it if ILogger<> is already present.
			if (collection.All(s => s.ServiceType != typeof(ILoggerFactory)))
			{
				// The logger type is fixed when this runs. If the global exception logger factory
				// is set later, the container still resolves NullLogger.
				collection.TryAdd(ServiceDescriptor.Singleton(typeof(ILogger<>),
					GlobalLoggingState.IsExceptionLoggerFactorySet
						? typeof(GlobalExceptionLogger<>)
						: typeof(NullLogger<>)));
			}

			return collection
				   .AddSingleton<ICollectionCleaner<SessionDataKey>>(sessionDataCollection)
				   .AddSingleton(typeof(IKeyValueRepository<,>), typeof(DisposableObjectRepository<,>))
				   .AddSingleton<ISecurityTokensClient, SecurityTokensClient>()
				   .AddSingleton<ISignalRConnectionBuilderFactory, SignalRConnectionBuilderFactory>()
				   .AddSingleton<IEventChannelToggleService, EventChannelToggleService>()
				   .AddSingleton<IEventProcessingService, EventProcessingService>()
				   .AddSingleton<IEventChannelConnectionService, EventChannelConnectionService>();
		}

		/// <summary>
		/// Log does not check IsEnabled, so every call made directly to Log is forwarded, whatever
		/// its level.
		/// </summary>
		private sealed class GlobalExceptionLogger<T> : ILogger<T>, IDisposable
		{
			public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception,
				Func<TState, Exception, string> formatter)
			{
				// A new logger is created on every call, and a null result drops the message
				// without any error.
				var logger = GlobalLoggingState.ExceptionLoggerFactory.CreateLogger();
				logger?.LogException(formatter(state, exception), exception);
			}

			public bool IsEnabled(LogLevel logLevel)
			{
				return logLevel == LogLevel.Error || logLevel == LogLevel.Critical;
			}

			/// <summary>
			/// Scopes carry no state: BeginScope returns this logger, and its Dispose does nothing.
			/// </summary>
			public IDisposable BeginScope<TState>(TState state)
			{
				return this;
			}

			public void Dispose()
			{
			}
		}
	}
}
