/*
 * Starts the event-channel connection on a detached background task and builds one shared service
 * provider on first use. Later calls reuse that provider, so a cleaner passed on a later call is
 * never registered. Each call resolves the connection service and connects with a new session id
 * from sessionFactory.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Sdk.Ids.Extensions;
using Melnotro.Sdk.Ids.Models.ValueObjects;
using Melnotro.Sdk.Ids.Services.EventChannels;
using Melnotro.Sdk.Ids.Services.Repositories;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Melnotro.Sdk.Ids.Infrastructure.StaticWrappers
{
	public class IdsEventsWrapper
	{
		private static readonly object initSync = new object();
		private static IServiceProvider provider;

		public static void TryUseIdsEvents(Uri identityServiceUri, Func<string> sessionFactory, ICollectionCleaner<SessionDataKey> sessionCollectionCleaner)
		{
			#pragma warning disable 4014
			// The task is not awaited, so the caller returns at once, which is why warning 4014 is
			// suppressed.
			Task.Run(async () =>
			{
				try
				{
					// This is double-checked locking: the outer test avoids taking the lock once
					// the provider is built, and the inner test stops two threads from both
					// building it.
					if (provider is null)
					{
						lock (initSync)
						{
							if (provider is null)
							{
								provider = new ServiceCollection()
									.AddIdsEvents(sessionCollectionCleaner)
									.BuildServiceProvider();
							}
						}
					}

					await provider.GetRequiredService<IEventChannelConnectionService>()
								  .TryConnectAsync(identityServiceUri.AbsoluteUri, sessionFactory())
								  .ConfigureAwait(false);
				}
				catch (Exception ex)
				{
					// The provider is still null if building it threw, and then no logger is
					// available.
					var logger = provider?.GetService<ILogger<IdsEventsWrapper>>();

					if (logger is null || logger is Microsoft.Extensions.Logging.Abstractions.NullLogger<IdsEventsWrapper>)
					{
						throw; // We are in the background, the exception will be lost but add a common exception catcher for own logging and handle
					}

					// this is a completely detached background task - no more exception must be thrown as the process might go down 
					logger.LogError(ex, "Could not activate IDS event channel.");
				}
			});
			#pragma warning restore 4014
		}
	}
}
