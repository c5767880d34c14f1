/*
 * Keeps this client subscribed to one websocket channel per local project and passes incoming
 * project messages to the in-use processor. Project add and remove events from the processor are
 * queued onto the dispatcher captured at construction. An add tries to subscribe at once and, on
 * failure, starts a per-project DispatcherTimer that retries with doubling intervals. A remove
 * unsubscribes when the notification service is connected and cancels any pending retry. The
 * retry-timer dictionary is only touched from that dispatcher, and Dispose stops every timer still
 * pending.
 */
namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Threading;
    using Melnotro.Dxp.Edms;
    using Melnotro.Dxp.Edms.InUseManager.Interfaces;
    using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
    using Newtonsoft.Json;
    using Rt_EDMS;

    public class PushNotificationsManager : IPushNotificationsManager, IEDMS_TextMessageHandler, IDisposable
    {
        private readonly Dispatcher uiDispatcher;
        private readonly Logger log = new Logger();
        private readonly IInUseProcessor inUseProcessor;
        /// <summary>
        /// Pending retry timers keyed by project guid; an entry exists only while subscribing for
        /// that project keeps failing, and it is read and written only inside dispatcher callbacks.
        /// </summary>
        private readonly Dictionary<string, DispatcherTimer> retrySubscribeTimers = new Dictionary<string, DispatcherTimer>();

        /// <summary>
        /// The retry delay starts at one second and doubles after each failed tick, capped at one
        /// minute, so successive waits are 1, 2, 4, 8, 16, 32, then 60 seconds for every later
        /// attempt.
        /// </summary>
        private static readonly TimeSpan SubscribeInitialRetryInterval = TimeSpan.FromSeconds(1);
        private static readonly TimeSpan SubscribeMaximumRetryInterval = TimeSpan.FromMinutes(1);

        public PushNotificationsManager(IInUseProcessor inUseProcessor)
        {
            this.inUseProcessor = inUseProcessor ?? throw new ArgumentNullException(nameof(inUseProcessor));
            inUseProcessor.LocalProjectAdded += InUseProcessorOnLocalProjectAdded;
            inUseProcessor.LocalProjectRemoved += InUseProcessorOnLocalProjectRemoved;

            // Captures the dispatcher of the constructing thread; all handlers and timers below
            // run on it, so the manager must be created on the thread whose dispatcher should do
            // this work.
            uiDispatcher = Dispatcher.CurrentDispatcher;
        }

        private void InUseProcessorOnLocalProjectAdded(object sender, ProjectEventArgs e)
        {
            // Project events may arrive on any thread, so the work is queued at Background
            // priority on the captured dispatcher.
            uiDispatcher.InvokeAsync(() =>
            {
                // try to subscribe, if fail then schedule timer for retries
                if (SubscribeToProjectChannel(e.ProjectGuid))
                    return;

                var retrySubscribeTimer = new DispatcherTimer(DispatcherPriority.Background) { Interval = SubscribeInitialRetryInterval };
                // Indexer assignment overwrites any entry already stored for this guid.
                retrySubscribeTimers[e.ProjectGuid] = retrySubscribeTimer;
                retrySubscribeTimer.Tick += (_, __) =>
                {
                    if (SubscribeToProjectChannel(e.ProjectGuid))
                    {
                        retrySubscribeTimer.Stop();
                        retrySubscribeTimers.Remove(e.ProjectGuid);
                        // Once subscribed, the timer is stopped and dropped, and the processor
                        // reloads its states.
                        inUseProcessor.LoadStates();
                    }
                    else
                    {
                        // Doubling Ticks and clamping with Math.Min keeps the interval at 60 s
                        // once 32 s would double to 64 s.
                        retrySubscribeTimer.Interval = new TimeSpan(Math.Min(retrySubscribeTimer.Interval.Ticks * 2, SubscribeMaximumRetryInterval.Ticks));
                        log.Warn($"Retry subscribe push notifications for Project {e.ProjectGuid} in {retrySubscribeTimer.Interval}.");
                    }
                };
                retrySubscribeTimer.Start();
            }, DispatcherPriority.Background);
        }

        private void InUseProcessorOnLocalProjectRemoved(object sender, ProjectEventArgs e)
        {
            uiDispatcher.InvokeAsync(() =>
            {
                var channel = WebSocketChannels.GetProjectChannelName(e.ProjectGuid);
                var notificationService = DXP.Edms.GetDxpServerManager()?.GetNotificationService();
                // Unsubscribing is attempted only on a connected service, and only if the channel
                // is currently subscribed; otherwise the reason is logged.
                if (notificationService != null && notificationService.GetConnected())
                {
                    if (notificationService.IsSubscribed(channel))
                    {
                        notificationService.UnSubscribe(channel);
                        log.Info("Unsubscribed from websocket channel [" + channel + "]");
                    }
                }
                else
                {
                    log.Warn("Cannot Unsubscribe from websocket channel [" + channel + "] as NotificationsService " + (notificationService == null ? "is Null" : "is Not connected"));
                }

                // Pending retries are cancelled whether or not the service is connected, so no
                // timer keeps retrying for a removed project.
                if (retrySubscribeTimers.TryGetValue(e.ProjectGuid, out var retrySubscribeTimer))
                {
                    retrySubscribeTimer.Stop();
                    retrySubscribeTimers.Remove(e.ProjectGuid);
                }
            }, DispatcherPriority.Background);
        }

        // called only from ui thread
        private bool SubscribeToProjectChannel(string projectGuid)
        {
            var channel = WebSocketChannels.GetProjectChannelName(projectGuid);
            var failMsg = "Cannot Subscribe to websocket channel [" + channel + "]";

            // Returns true when the channel is already subscribed or Subscribe succeeds; a missing
            // or disconnected service, a false Subscribe result or any exception gives false,
            // which the add handler turns into a retry.
            try
            {
                IEDMS_NotificationService notificationService = DXP.Edms.GetDxpServerManager()?.GetNotificationService();
                if (notificationService != null && notificationService.GetConnected())
                {
                    if (notificationService.IsSubscribed(channel))
                        return true;

                    if (notificationService.Subscribe(channel))
                    {
                        log.Info("Subscribed to websocket channel [" + channel + "]");
                        return true;
                    }
                    log.Warn(failMsg + ": unknown reason.");
                }
                else
                {
                    log.Warn(failMsg + " as NotificationsService " + (notificationService == null ? "is Null" : "is Not connected"));
                }
                return false;
            }
            catch (Exception ex)
            {
                log.Error(ex, failMsg);
                return false;
            }
        }

        #region IEDMS_TextMessageHandler

        public bool HandleMessage(string argMessage)
        {
            try
            {
                // Parses the text as ProjectWsMessage and hands it to the processor; true means it
                // was processed, while any exception from parsing or processing is logged and
                // reported as false.
                var projectWsMessage = JsonConvert.DeserializeObject<ProjectWsMessage>(argMessage);
                log.Trace($"Received project state via push notifications. Version: {projectWsMessage?.ProjectState?.VcsRevision} ({projectWsMessage?.ProjectState?.VersionDateTime?.ToLocalTime()})");
                inUseProcessor.HandleProjectPushNotification(projectWsMessage);

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex, "Failed processing websocket message on project.");
                return false;
            }
        }

        #endregion

        #region IDisposable

        public void Dispose()
        {
            // Stops all pending retry timers so none fires after disposal.
            foreach (var timer in retrySubscribeTimers.Values)
            {
                timer.Stop();
            }
            retrySubscribeTimers.Clear();
        }

        #endregion
    }
}
