/*
 * Opens at most one SignalR log-out event channel per connection name and routes received
 * LogOutEventBatch messages to the event processing service. TryConnectAsync checks the toggle and
 * derives a name from the host's first resolved address. It reserves that name in the shared
 * repository with an empty ConnectionSlot, fetches an auth token for the session, then starts the
 * hub connection and stores it in the slot. Failed token retrieval or connection start logs, emits
 * telemetry, frees the name and rethrows. A Disconnected state also frees the name so a later call
 * can reconnect.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Melnotro.Core.Diagnostics.Telemetry.Services;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;
using Melnotro.Sdk.Ids.Services.Clients;
using Melnotro.Sdk.Ids.Services.EventChannels;
using Melnotro.Sdk.Ids.Services.Processing;
using Melnotro.Sdk.Ids.Services.Repositories;
using Melnotro.Sdk.Ids.Services.SignalR;
using Microsoft.Extensions.Logging;

namespace Melnotro.Sdk.Ids.Services.EventChannels
{
    public sealed class EventChannelConnectionService : IEventChannelConnectionService
    {
        /// <summary>
        /// Connection names look like "LogOutEventBatch-" followed by the first resolved address
        /// or, failing resolution, the raw URL.
        /// </summary>
        private const string ConnectionNamePrefix = "LogOutEventBatch";

        private readonly ISignalRConnectionBuilderFactory connectionBuilderFactory;
        private readonly IEventProcessingService eventProcessingService;
        private readonly IEventChannelToggleService eventChannelToggleService;
        /// <summary>
        /// TryAdd on this repository is the guard that allows only one connection per name.
        /// </summary>
        private readonly IKeyValueRepository<string, IDisposable> connectionRepository;
        private readonly ITelemetryEventService telemetryEventService;
        private readonly ILogger<EventChannelConnectionService> logger;
        private readonly ISecurityTokensClient securityTokensClient;

        public EventChannelConnectionService(
            ISignalRConnectionBuilderFactory connectionBuilderFactory,
            IEventProcessingService eventProcessingService,
            IEventChannelToggleService eventChannelToggleService,
            IKeyValueRepository<string, IDisposable> connectionRepository,
            ITelemetryEventService telemetryEventService,
            ILogger<EventChannelConnectionService> logger,
            ISecurityTokensClient securityTokensClient)
        {
            this.connectionBuilderFactory = connectionBuilderFactory;
            this.eventProcessingService = eventProcessingService;
            this.eventChannelToggleService = eventChannelToggleService;
            this.connectionRepository = connectionRepository;
            this.telemetryEventService = telemetryEventService;
            this.logger = logger;
            this.securityTokensClient = securityTokensClient;
        }

        public async Task<Connection> TryConnectAsync(string baseServiceUrl, string sessionId)
        {
            // With sync disabled, nothing is reserved and callers get null.
            if (!eventChannelToggleService.IsLogOutSyncEnabled())
            {
                return null;
            }

            string connectionName = await GetConnectionName(baseServiceUrl).ConfigureAwait(false);

            var connectionSlot = new ConnectionSlot();
            // The name is already held by a live or in-progress connection, so no second
            // connection is opened.
            if (!connectionRepository.TryAdd(connectionName, connectionSlot))
            {
                return null;
            }

            // Throws after freeing the name if no token can be obtained, and the exception leaves
            // TryConnectAsync.
            var authToken = await GetAuthToken(baseServiceUrl, sessionId, connectionName);

            // Value is set only after Start succeeds; until then the slot holds no connection.
            connectionSlot.Value = await CreateIdsConnectionAsync(connectionName, baseServiceUrl, authToken).ConfigureAwait(false);

            // The returned task completes with true when the slot is disposed, which happens if
            // something disposes it after the name leaves the repository.
            return new Connection
            {
                ConnectionTask = connectionSlot.Tcs.Task
            };
        }

        [SuppressMessage(
            "Design",
            "CA1031: Do not catch general exception types",
            Justification = "Unable to connect to IDS should not have side effects on other processes.")]
        private async Task<string> GetConnectionName(string baseServiceUrl)
        {
            try
            {
                // Resolving the host lets different URLs for the same host share one connection
                // name.
                var hostName = new Uri(baseServiceUrl).DnsSafeHost;
                var addresses = await Dns.GetHostAddressesAsync(hostName).ConfigureAwait(false);
                if (!addresses.Any())
                {
                    throw new InvalidOperationException(
                        $"Host name \"{hostName}\" could not be resolved.");
                }

                return $"{ConnectionNamePrefix}-{addresses[0]}";
            }
            catch (Exception exc)
            {
                // The fallback name uses the whole URL text, so deduplication becomes exact-URL
                // matching; this method never throws, even for an invalid URL.
                logger.LogError(exc, "Could not resolve {url} for event channel connection identification.", baseServiceUrl);
                return $"{ConnectionNamePrefix}-{baseServiceUrl}";
            }
        }

        [SuppressMessage(
            "Design",
            "CA1031: Do not catch general exception types",
            Justification = "Unable to connect to IDS should not have side effects on other processes.")]
        private async Task<string> GetAuthToken(string baseServiceUrl, string sessionId, string connectionName)
        {
            try
            {
                // GetLeftPart(Path) keeps scheme, authority and path and drops query and fragment.
                var baseUrl = new Uri(new Uri(baseServiceUrl).GetLeftPart(UriPartial.Path));
                var tokens = await securityTokensClient
                    .GetSecurityTokenAsync(baseUrl, sessionId)
                    .ConfigureAwait(false);
                // An empty key collection throws InvalidOperationException here, which the catch
                // below handles like any other failure.
                return tokens.Keys.First();
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Could not get auth keys for a connection to  {url} event channel.", baseServiceUrl);
                telemetryEventService.AddEvent(
                    "IDS:RealTimeEvents:Client:KeyRetrievalFailed",
                    KeyValuePair.Create("ConnectionType", connectionName),
                    KeyValuePair.Create("ExceptionType", exc.GetType().Name));

                // Freeing the reserved name lets a later TryConnectAsync retry; the exception is
                // then rethrown to the caller.
                connectionRepository.TryRemove(connectionName);

                throw;
            }
        }

        [SuppressMessage(
            "Design",
            "CA1031: Do not catch general exception types",
            Justification = "Unable to connect to IDS should not have side effects on other processes.")]
        private async Task<IDisposable> CreateIdsConnectionAsync(string connectionName, string baseServiceUrl, string authToken)
        {
            try
            {
                baseServiceUrl = new Uri(baseServiceUrl).GetLeftPart(UriPartial.Path);
                // The hub URL is the path-only base with "/signalr" appended.
                var builder = connectionBuilderFactory.Create($"{baseServiceUrl}/signalr", authToken);

                // Messages for hub "LogOut", method "Notify", are read as LogOutEventBatch and
                // passed to Process.
                builder.AddProcessor<LogOutEventBatch>("LogOut", "Notify", b => eventProcessingService.Process(b));

                builder.OnSlowConnection(connectionId => SendConnectionEventTelemetry(connectionName, "IDS:RealTimeEvents:Client:ConnectionSlow", connectionId));
                builder.OnError(
                    (connectionId, ex) => SendConnectionEventTelemetry(connectionName, "IDS:RealTimeEvents:Client:ErrorReceived", connectionId, KeyValuePair.Create("ExceptionType", ex.GetType().Name)));
                builder.OnStateChanged((connectionId, oldState, currentState) =>
                {
                    // The state text comes from the builder as the SignalR enum name, compared
                    // case-insensitively.
                    if (currentState.Equals("Disconnected", StringComparison.OrdinalIgnoreCase))
                    {
                        // Freeing the name on disconnect allows a new TryConnectAsync to open a
                        // fresh connection.
                        connectionRepository.TryRemove(connectionName);
                    }

                    SendConnectionEventTelemetry(connectionName, "IDS:RealTimeEvents:Client:StateChanged", connectionId, KeyValuePair.Create("OldState", oldState), KeyValuePair.Create("CurrentState", currentState));
                });

                return await builder.StartAndRetrieveAsync().ConfigureAwait(false);
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Could not establish a connection to {url} event channel.", baseServiceUrl);
                telemetryEventService.AddEvent(
                    "IDS:RealTimeEvents:Client:ConnectFailed",
                    KeyValuePair.Create("ConnectionType", connectionName),
                    KeyValuePair.Create("ExceptionType", exc.GetType().Name));

                // As with token failure, the name is released so the next attempt can start over.
                connectionRepository.TryRemove(connectionName);

                throw;
            }
        }

        /// <summary>
        /// Adds ConnectionType and ClientId after the caller's own arguments before sending the
        /// event.
        /// </summary>
        private void SendConnectionEventTelemetry(string connectionName, string eventName, string connectionId, params KeyValuePair<string, object>[] args)
        {
            var actualArgs = args.ToList();
            actualArgs.Add(KeyValuePair.Create("ConnectionType", connectionName));
            actualArgs.Add(KeyValuePair.Create("ClientId", connectionId));
            telemetryEventService.AddEvent(eventName, actualArgs);
        }

        /// <summary>
        /// Placeholder stored under the name before the connection exists, so the name stays
        /// reserved during async setup. Dispose disposes the connection if one was set and
        /// completes Tcs. RunContinuationsAsynchronously keeps awaiters of ConnectionTask from
        /// running inline inside Dispose.
        /// </summary>
        private class ConnectionSlot : IDisposable
        {
            public IDisposable Value { get; set; }

            public TaskCompletionSource<bool> Tcs { get; } = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

            public void Dispose()
            {
                Value?.Dispose();
                Tcs.SetResult(true);
            }
        }
    }
}
