using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Core.Diagnostics.Telemetry.Services;
using Melnotro.Sdk.Ids.Contracts.Models.Dto.Events;
using Melnotro.Sdk.Ids.Models.ValueObjects;
using Melnotro.Sdk.Ids.Services.Repositories;
using Microsoft.Extensions.Logging;

namespace Melnotro.Sdk.Ids.Services.Processing
{
    /// <summary>
    /// Handles a received log-out batch by removing cached session data for each listed user and
    /// each listed token from the shared collection, keyed by SessionDataKey. Every batch is
    /// counted as a metric first, and null lists are treated as empty. Any exception is logged and
    /// reported as a ProcessingFailed telemetry event, then swallowed, so the SignalR callback
    /// never sees it.
    /// </summary>
    public class EventProcessingService : IEventProcessingService
    {
        /// <summary>
        /// Label used in both the log message and the telemetry EventType.
        /// </summary>
        private const string StateName = "LogOutEventBatch";

        private readonly ICollectionCleaner<SessionDataKey> sessionDataCollection;
        private readonly ITelemetryEventService telemetryEventService;
        private readonly ITelemetryMetricService telemetryMetricService;
        private readonly ILogger<EventProcessingService> logger;

        public EventProcessingService(
            ICollectionCleaner<SessionDataKey> sessionDataCollection,
            ITelemetryEventService telemetryEventService,
            ITelemetryMetricService telemetryMetricService,
            ILogger<EventProcessingService> logger)
        {
            this.sessionDataCollection = sessionDataCollection;
            this.telemetryEventService = telemetryEventService;
            this.telemetryMetricService = telemetryMetricService;
            this.logger = logger;
        }

        [SuppressMessage(
            "Design",
            "CA1031: Do not catch general exception types",
            Justification = "This service needs to log all exceptions")]
        #pragma warning disable CA1062 // Do not validate arguments of public methods (contravariance makes null check impossible)
        public void Process(LogOutEventBatch batch)
        #pragma warning restore CA1062 // Do not validate arguments of public methods
        {
            try
            {
                // Counted before processing, so batches that later fail are still included.
                telemetryMetricService.IncrementCounter("IDS.RealTimeEvents", "Client.Received");

                // Users are cleared before tokens; an exception partway keeps earlier removals and
                // skips the rest, and a null batch throws here and is caught below.
                foreach (var user in batch.Users ?? Enumerable.Empty<UserReference>())
                {
                    // The TryRemove result is ignored, so keys that are not cached are simply
                    // skipped.
                    sessionDataCollection.TryRemove(new SessionDataKey(user));
                }

                foreach (var session in batch.Tokens ?? Enumerable.Empty<TokenReference>())
                {
                    // Token keys match on Jti only, so every cached entry for that token id is
                    // targeted.
                    sessionDataCollection.TryRemove(new SessionDataKey(session));
                }
            }
            catch (Exception exc)
            {
                logger.LogError(exc, "Failed to process {batchType}.", StateName);
                telemetryEventService.AddEvent(
                    "IDS:RealTimeEvents:Client:ProcessingFailed",
                    KeyValuePair.Create("EventType", StateName),
                    KeyValuePair.Create("ExceptionType", exc.GetType().Name));
            }
        }
    }
}
