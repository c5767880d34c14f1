/*
 * Tracks which projects and documents this user has open locally and what the server reports about
 * them, and keeps the two in step. Local changes, closings, periodic loads and server push
 * notifications are each queued as work on one task factory whose scheduler is created with a
 * concurrency level of 1. That work blocks on the REST client, so requests are handled one after
 * another. Server replies go through ApplyServerResponse, which updates the remote store and
 * raises the document and project events. Both state stores are shared and guarded by locking the
 * store objects, and wherever both are held the local store is locked first. Failed sends and
 * closings are handed to the nested RetryHelper, which replays them on a backoff timer through the
 * same task factory.
 */
using Melnotro.Dxp.Edms.InUseManager.Interfaces;
using Melnotro.Dxp.Edms.InUseManager.Model;
using Melnotro.Dxp.Edms.InUseManager.Threading;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.InUseService;
using Newtonsoft.Json;
using System;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Dxp.Edms.InUseManager.Services
{
    /// <summary>
    /// Every public entry point only queues work, except for the state getters, the optional
    /// bounded wait in CloseProjects and the synchronous UI dispatcher call in
    /// HandleProjectPushNotification.
    /// </summary>
    public class InUseProcessor : IInUseProcessor, IDisposable
    {
        /// <summary>
        /// Raised from ApplyServerResponse, on the worker thread, for each change report whose
        /// flags include ProjectVcsRevisionChanged.
        /// </summary>
        public event EventHandler<ProjectEventArgs> ProjectVcsRevisionChanged;

        /// <summary>
        /// Raised per document whose change report has the UsersChanged flag, only after the users
        /// referenced by the response have been requested from usersService.
        /// </summary>
        public event EventHandler<DocumentEventArgs> DocumentUsersChanged;

        public event EventHandler<DocumentEventArgs> ConflictEditorAppeared;

        /// <summary>
        /// Raised for each project that had no previous local state when UpdateLocalProjectStates
        /// ran, or that had a close retry pending at that time.
        /// </summary>
        public event EventHandler<ProjectEventArgs> LocalProjectAdded;

        /// <summary>
        /// Raised in CloseProjectsInner for each project found in the local store, before the
        /// server is told, so it fires even when the close request later fails.
        /// </summary>
        public event EventHandler<ProjectEventArgs> LocalProjectRemoved;

        /// <summary>
        /// Every piece of server-facing work goes through this factory, including retries queued by
        /// RetryHelper, so stores are changed and requests are sent in queue order.
        /// </summary>
        private readonly TaskFactory taskFactory;
        private readonly InUseRestClient restClient;
        private readonly UsersService usersService;
        private readonly Timer autoLoadStatesTimer;
        private readonly Timer autoSendStatesTimer;
        /// <summary>
        /// Used by change detection and by the resend check to tell this user's own document usages
        /// apart from those of other users.
        /// </summary>
        private readonly string currentUserGuid;
        /// <summary>
        /// Passed to every queued task and every REST call; Dispose cancels it, which stops queued
        /// work that has not started and interrupts waits on in-flight calls.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;
        private readonly RetryHelper retryHelper;
        private readonly IDxpHelper dxpHelper;

        private readonly Logger log = new Logger();
        /// <summary>
        /// Captured from the thread that runs the constructor, so the processor must be constructed
        /// on the UI thread for ResetProjectVcsCache to run there.
        /// </summary>
        private readonly Dispatcher uiDispatcher;
        
        /// <summary>
        /// Holds the last local state reported per project, keyed by ProjectGuid;
        /// UpdateLocalProjectStates diffs new states against it.
        /// </summary>
        private readonly ProjectStateStore<LocalProjectState> localProjectStateStore =
            new ProjectStateStore<LocalProjectState>(s => s.ProjectGuid);

        /// <summary>
        /// Holds the merged server view per project, keyed by ProjectGuid; ApplyServerResponse is
        /// its only writer apart from project closing.
        /// </summary>
        private readonly ProjectStateStore<RemoteProjectState> remoteProjectStateStore =
            new ProjectStateStore<RemoteProjectState>(s => s.ProjectGuid);

        /// <summary>
        /// Upper bound on how long CloseProjects blocks the caller when runSynchronously is set;
        /// the close keeps running after the wait gives up.
        /// </summary>
        private static readonly TimeSpan SendStateTimeoutWhenSynchronous = TimeSpan.FromMilliseconds(5000);
        private static readonly TimeSpan AutoGetStateInterval = TimeSpan.FromMinutes(10);
        private static readonly TimeSpan AutoSendStateInterval = TimeSpan.FromMinutes(30);

        public InUseProcessor(InUseRestClient restClient, UsersService usersService, string currentUserGuid)
        {
            this.restClient = restClient;
            this.usersService = usersService;
            this.currentUserGuid = currentUserGuid;

            // A concurrency level of 1 makes the factory act as a serial queue, which the blocking
            // .Result and .Wait calls inside the queued work rely on for ordering.
            var scheduler = new LimitedConcurrencyLevelTaskScheduler(1);
            taskFactory = new TaskFactory(scheduler);

            cancellationTokenSource = new CancellationTokenSource();

            // Due time equals the period, so the first automatic load happens one full interval
            // after construction, not immediately; the callback only queues work.
            autoLoadStatesTimer = new Timer(_ => LoadStates(), null, AutoGetStateInterval, AutoGetStateInterval);
            // A null guid list makes SendStatesInner resend the full state of every locally known
            // project.
            autoSendStatesTimer = new Timer(_ => SendStates(null), null, AutoSendStateInterval, AutoSendStateInterval);
            uiDispatcher = Dispatcher.CurrentDispatcher;
            retryHelper = new RetryHelper(this);
            dxpHelper = new DxpHelper();
        }

        /// <summary>
        /// Only the token source is released here; the timers and the retry timer are released only
        /// by an explicit Dispose.
        /// </summary>
        ~InUseProcessor()
        {
            cancellationTokenSource?.Dispose();
        }

        #region Public Methods

        #region Get States

        /// <summary>
        /// Returns (null, null) when either the project or the document is unknown locally; the
        /// remote element may still be null when the server has reported nothing for that path. The
        /// remote document is matched on the local OriginalRelativePath.
        /// </summary>
        public Tuple<LocalDocumentState, RemoteDocumentState> GetLocalAndRemoteDocumentState(string projectGuid, string documentRelativePath)
        {
            lock (localProjectStateStore)
            {
                lock (remoteProjectStateStore)
                {
                    var localProject = localProjectStateStore[projectGuid];
                    var localDoc = localProject?.DocumentStates.FirstOrDefault(d => d.OriginalRelativePath == documentRelativePath);
                    if (localDoc == null)
                    {
                        return Tuple.Create((LocalDocumentState)null, (RemoteDocumentState)null);
                    }

                    var remoteProject = remoteProjectStateStore[localProject.ProjectGuid];
                    var remoteDoc = remoteProject?.DocumentStates.FirstOrDefault(d => d.RelativePath == localDoc.OriginalRelativePath);

                    return Tuple.Create(localDoc, remoteDoc);
                }
            }
        }

        /// <summary>
        /// The project is the first local one, in store order, whose ProjectFolder is a plain
        /// string prefix of the given path; the document must then match the full path exactly.
        /// </summary>
        public Tuple<LocalDocumentState, RemoteDocumentState> GetLocalAndRemoteDocumentState(string projectDocumentFullPath)
        {
            lock (localProjectStateStore)
            {
                lock (remoteProjectStateStore)
                {
                    var localProject = localProjectStateStore.FirstOrDefault(p => projectDocumentFullPath.StartsWith(p.ProjectFolder));
                    var localDoc = localProject?.DocumentStates.FirstOrDefault(d => d.FullPath == projectDocumentFullPath);
                    if (localDoc == null)
                    {
                        return Tuple.Create((LocalDocumentState)null, (RemoteDocumentState)null);
                    }

                    var remoteProject = remoteProjectStateStore[localProject.ProjectGuid];
                    var remoteDoc = remoteProject?.DocumentStates.FirstOrDefault(d => d.RelativePath == localDoc.OriginalRelativePath);

                    return Tuple.Create(localDoc, remoteDoc);
                }
            }
        }

        /// <summary>
        /// Either element may be null independently, since a project can be open locally before any
        /// server state for it has arrived.
        /// </summary>
        public Tuple<LocalProjectState, RemoteProjectState> GetLocalAndRemoteProjectStates(string projectGuid)
        {
            lock (localProjectStateStore)
            {
                lock (remoteProjectStateStore)
                {
                    return Tuple.Create(localProjectStateStore[projectGuid], remoteProjectStateStore[projectGuid]);
                }
            }
        }

        /// <summary>
        /// The list is built under the lock, so the caller can enumerate it without racing store
        /// updates, but the state objects in it are the stored ones.
        /// </summary>
        public List<LocalProjectState> GetLocalProjectStates()
        {   
            lock (localProjectStateStore)
            {
                return localProjectStateStore.ToList();
            }
        }

        #endregion

        #region Update States

        /// <summary>
        /// Computes, for each incoming project, the change against the stored state, stores the new
        /// state, and then sends the combined changes in one request. The server reply is merged
        /// through ApplyServerResponse. A failed send queues a retry with the backoff reset.
        /// </summary>
        public void UpdateLocalProjectStates(IEnumerable<LocalProjectState> localProjectStates)
        {
            taskFactory.StartNew(() =>
                {
                    try
                    {
                        var dto = new SetUserStateRequest {Projects = new List<ProjectUsage>()};

                        var details = string.Empty;
                        var newProjectStates = new List<LocalProjectState>();

                        // The input is materialized inside the queued task, so a lazily evaluated
                        // sequence is enumerated when the task runs, not when this method is
                        // called.
                        var projectStates = localProjectStates as LocalProjectState[] ?? localProjectStates.ToArray();
                        lock (localProjectStateStore)
                        {
                            foreach (var state in projectStates)
                            {
                                var prevState = localProjectStateStore[state.ProjectGuid];
                                // With a close retry pending, the stored state is ignored. The
                                // converter then builds the change as if from nothing, the project
                                // is treated as newly added, and StopRetryForProject below drops
                                // the pending close.
                                if (retryHelper.IsProjectClosed(state.ProjectGuid))
                                {
                                    // There are retries for closing this project. Ignore other local states, wait closing.
                                    prevState = null;
                                }

                                // The change is computed before AddOrUpdate, so the next call
                                // diffs against this state; a null previous state yields a full
                                // description of the project.
                                var projectDto = DtoConverter.LocalProjectStateChangesToDto(prevState, state, out details);
                                dto.Projects.Add(projectDto);
                                localProjectStateStore.AddOrUpdate(state);

                                if (prevState == null)
                                {
                                    newProjectStates.Add(state);
                                }
                            }
                        }

                        // Events are raised outside the store lock. Retries are stopped first,
                        // because the full state just queued for sending supersedes any pending
                        // resend or close.
                        newProjectStates.Select(s => s.ProjectGuid).ToList().ForEach(g =>
                        {
                            retryHelper.StopRetryForProject(g);
                            LocalProjectAdded?.Invoke(this, new ProjectEventArgs(g));
                        });

                        if (!string.IsNullOrEmpty(details))
                        {
                            log.Trace(details);
                        }

                        // Nothing changed for any project, so no request is made and no retry is
                        // touched.
                        if (Utility.IsEmpty(dto))
                        {
                            return;
                        }

                        // The guids are collected before the call so that a failure can schedule
                        // retries for exactly the projects in this request.
                        var projectGuids = dto.Projects.Select(p => p.Guid).ToList();

                        StatesResponse response;
                        try
                        {
                            // Blocking on .Result keeps this work item occupying the single
                            // scheduler slot until the server answers; any failure, cancellation
                            // included, lands in the catch below.
                            response = Task.Run(async () =>
                                    await restClient.SetUserStateAsync(dto, cancellationTokenSource.Token))
                                .Result;
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex, $"Error occured while sending project states to the server. \nRequestBody: \n{JsonConvert.SerializeObject(dto)}");
                            // Passing true restarts the retry timer at the minimum interval, so a
                            // fresh failure is retried after about a second.
                            retryHelper.RetrySendStatesForProjects(projectGuids, true);
                            return;
                        }

                        // An empty reply is only logged as an error when the request was one that
                        // RequiresNonEmptyResponse says must be answered.
                        if (Utility.IsEmpty(response))
                        {
                            if (Utility.RequiresNonEmptyResponse(dto))
                            {
                                log.Error("Server returned empty response. It is not according to contract.");
                            }
                            return;
                        }

                        ApplyServerResponse(response);
                    }
                    catch (OperationCanceledException){}
                    catch (Exception ex)
                    {
                        log.Error(ex, "Error occured while exchanging project states data with the server.");
                    }
                }, 
                cancellationTokenSource.Token);
        }

      
        public void CloseProjects(IEnumerable<string> closedProjectGuids, bool runSynchronously = false)
        {
            // Materialized once, so the queued task captures a fixed array and an empty input
            // returns without queueing anything.
            var projectGuidsArray = closedProjectGuids as string[] ?? closedProjectGuids.ToArray();
            if (!projectGuidsArray.Any())
            {
                return;
            }

            var task = taskFactory.StartNew(() => CloseProjectsInner(projectGuidsArray), cancellationTokenSource.Token);
            if (runSynchronously)
            {
                // Wait with a timeout returns after at most five seconds even if the close has not
                // finished, typically during shutdown when the caller cannot wait long.
                task.Wait(SendStateTimeoutWhenSynchronous);
            }
        }

        /// <summary>
        /// Runs on the serial scheduler, either from CloseProjects or from a RetryHelper timer
        /// tick. The project states are removed from both stores only after the server accepts the
        /// close. On failure they are kept so a later retry can rebuild the same close request.
        /// </summary>
        private void CloseProjectsInner(string[] projectGuidsToClose)
        {
            ExecuteWithExceptionHandling(() =>
                {
                    var localProjectsGuidsNotFound = new List<string>();
                    var foundProjectGuids = new List<string>();
                    var dto = new SetUserStateRequest {Projects = new List<ProjectUsage>()};

                    lock (localProjectStateStore)
                    {
                        foreach (var projectGuidToClose in projectGuidsToClose)
                        {
                            var localProjectState = localProjectStateStore[projectGuidToClose];
                            if (localProjectState != null)
                            {
                                // Passing null as the new state makes the converter describe the
                                // project as closed, based on what was last stored for it.
                                var projectDto = DtoConverter.LocalProjectStateChangesToDto(localProjectState, null, out var details);
                                dto.Projects.Add(projectDto);
                                foundProjectGuids.Add(projectGuidToClose);
                                if (!string.IsNullOrEmpty(details))
                                {
                                    log.Trace(details);
                                }
                            }
                            else
                            {
                                localProjectsGuidsNotFound.Add(projectGuidToClose);
                            }
                        }
                    }

                    // Unknown guids are only logged; they get no event, no request and no retry.
                    localProjectsGuidsNotFound.ForEach(guid =>
                    {
                        log.Error(
                            $"User closed project {guid} which hasn't been registered as opened.");
                    });

                    foundProjectGuids.ForEach(guid => { LocalProjectRemoved?.Invoke(this, new ProjectEventArgs(guid)); });

                    if (!Utility.IsEmpty(dto))
                    {
                        try
                        {
                            // The call is awaited synchronously so that store removal and retry
                            // bookkeeping below happen only after the server responded.
                            Task.Run(async () => await restClient.SetUserStateAsync(dto, cancellationTokenSource.Token))
                                .Wait();
                            retryHelper.StopRetryForProjects(foundProjectGuids);
                        }
                        catch (Exception ex)
                        {
                            log.Error(ex, $"Unexpected error occured while sending project close event to the server. \nRequestBody:\n{JsonConvert.SerializeObject(dto)}");
                            // True on a project's first close failure, which restarts backoff at
                            // the minimum. Example: the close of A fails, IsProjectClosed(A) is
                            // false, and the timer restarts at 1s. If A's timer-driven retry then
                            // fails, IsProjectClosed(A) is true, so the growing interval is kept.
                            var anyProjectNotClosed =
                                foundProjectGuids.Any(g => !retryHelper.IsProjectClosed(g));
                            // Retry close with reconnect. We assume that the client doesn't have connection problems so we should retry only in case of network/serialization/server problems
                            retryHelper.RetryClosingsForProjects(foundProjectGuids, anyProjectNotClosed);
                            // Returning here skips removal, so the local state stays available for
                            // CloseProjectsInner when the retry fires.
                            return;
                        }
                    }

                    // The two stores are cleaned under separate locks, never nested here, so the
                    // local-then-remote lock order is not at risk.
                    lock (localProjectStateStore)
                    {
                        foundProjectGuids.ForEach(guid => localProjectStateStore.Remove(guid));
                    }

                    lock (remoteProjectStateStore)
                    {
                        foundProjectGuids.ForEach(guid => remoteProjectStateStore.Remove(guid));
                    }
                },
                "Unexpected error occured while processing project closing.");
        }

        /// <summary>
        /// Merges a single-project server notification into the remote store. For a known project,
        /// an outdated notification is dropped, and documents it no longer lists are carried over
        /// so their removal shows up.
        /// </summary>
        public void HandleProjectPushNotification(ProjectWsMessage projectWsMessage)
        {
            if (projectWsMessage?.ProjectState == null)
            {
                return;
            }

            // Dispatcher.Invoke runs the cache reset on the UI thread and blocks the caller until
            // it completes, before the merge is even queued.
            uiDispatcher.Invoke(() => dxpHelper.ResetProjectVcsCache(projectWsMessage.ProjectState.Guid));
            taskFactory.StartNew(() => ExecuteWithExceptionHandling(() =>
                {
                    RemoteProjectState prevProject;
                    lock (remoteProjectStateStore)
                    {
                        prevProject = remoteProjectStateStore[projectWsMessage.ProjectState.Guid];
                    }

                    var deltaProject = projectWsMessage.ProjectState;
                    // For a known project, the notification is used only when its version differs
                    // and its VersionDateTime is strictly later than the stored one. An equal
                    // timestamp with a different version is still dropped.
                    if (prevProject != null && (prevProject.Version == deltaProject.Version ||
                                                !(prevProject.VersionDateTime < deltaProject.VersionDateTime)))
                    {
                        // Ignore outdated notification
                        return;
                    }

                    if (prevProject != null)
                    {
                        // We request full info from server and also need to know if some document state was deleted
                        // server can't tell us about it ( in context of single request) so we need to check missed documents manually
                        if (deltaProject.Documents == null)
                        {
                            // The incoming message object itself is modified, so stub entries are
                            // added to the notification's own document list.
                            deltaProject.Documents = new List<DocumentState>();
                        }

                        foreach (var remoteDocumentState in prevProject.DocumentStates)
                        {
                            if (deltaProject.Documents?.FirstOrDefault(d =>
                                    d.RelativePath == remoteDocumentState.RelativePath) == null)
                            {
                                // Each stub carries only the RelativePath of a previously known
                                // document missing from the notification, so ApplyServerResponse
                                // still receives an entry for it.
                                deltaProject.Documents.Add(new DocumentState
                                    {RelativePath = remoteDocumentState.RelativePath});
                            }
                        }
                    }

                    // Wrapping the single project in a StatesResponse lets notifications share the
                    // same merge and event path as regular server replies.
                    ApplyServerResponse(new StatesResponse {Projects = new List<ProjectState> {deltaProject}});
                },
                $"Unexpected error while processing push notification from the server. Message: \n{JsonConvert.SerializeObject(projectWsMessage)}"), cancellationTokenSource.Token);
        }


        /// <summary>
        /// Called by the load timer and by callers directly. It queues a request built from each
        /// locally open project paired with its stored remote state, then merges the reply.
        /// </summary>
        public void LoadStates()
        {
            taskFactory.StartNew(() => ExecuteWithExceptionHandling(() =>
            {
                var stateRequests = new StatesRequest {Projects = new List<ProjectStateRequest>()};
                lock (localProjectStateStore)
                {
                    lock (remoteProjectStateStore)
                    {
                        foreach (var localProject in localProjectStateStore)
                        {
                            var remoteProject = remoteProjectStateStore[localProject.ProjectGuid];
                            if (remoteProjectStateStore != null)
                            {
                                var stateRequest = DtoConverter.CreateUpdateProjectStateRequest(remoteProject, localProject);
                                stateRequests.Projects.Add(stateRequest);
                            }
                        }
                    }
                }

                if (Utility.IsEmpty(stateRequests))
                {
                    return;
                }

                // Blocks the serial slot until the server answers; a failure is only logged by
                // ExecuteWithExceptionHandling and no retry is scheduled for loads.
                var response = Task.Run(async () =>
                    await restClient.GetStatesAsync(stateRequests, cancellationTokenSource.Token)).Result;
                if (response == null)
                {
                    return;
                }

                ApplyServerResponse(response);
            },
            "Unexpected error occured while loading opened project states from the server."), cancellationTokenSource.Token);
        }

        /// <summary>
        /// Queue-only wrapper used by the send timer; RetryHelper calls SendStatesInner directly
        /// because its work is already queued on the same factory.
        /// </summary>
        private void SendStates(ICollection<string> projectGuids)
        {
            taskFactory.StartNew(() => SendStatesInner(projectGuids), cancellationTokenSource.Token);
        }

        /// <summary>
        /// Sends the full current state (previous state null) for the selected local projects. A
        /// null or empty list selects all of them, otherwise only the listed guids. Success clears
        /// their retries. Failure queues retries without resetting the backoff, so repeated
        /// timer-driven failures keep lengthening the interval.
        /// </summary>
        private void SendStatesInner(ICollection<string> projectGuids)
        {
            ExecuteWithExceptionHandling(() =>
            {
                var dto = new SetUserStateRequest {Projects = new List<ProjectUsage>()};

                var detailsList = new List<string>();
                
                lock (localProjectStateStore)
                {
                    foreach (var localProjectState in localProjectStateStore.Where(w =>
                        projectGuids == null || !projectGuids.Any() ||
                        projectGuids.Contains(w.ProjectGuid)))
                    {
                        var projectDto =
                            DtoConverter.LocalProjectStateChangesToDto(null, localProjectState, out var details);
                        dto.Projects.Add(projectDto);
                        detailsList.Add(details);
                    }
                }

                if (Utility.IsEmpty(dto))
                {
                    return;
                }

                var projectGuidList = dto.Projects.Select(p => p.Guid).ToList();
                log.Debug($"Resending projects states to the server. ProjectGuids: {string.Join(", ", projectGuidList)}");
                detailsList.ForEach(details => {log.Trace(details);});

                StatesResponse response;
                try
                {
                    response = Task.Run(async () =>
                        await restClient.SetUserStateAsync(dto, cancellationTokenSource.Token)).Result;

                    // Retries are cleared as soon as the call returns without an exception, before
                    // the reply is checked for content.
                    retryHelper.StopRetryForProjects(projectGuidList);
                }
                catch (Exception ex)
                {
                    log.Error(ex, $"Unexpected error while sending project states to the server. RequestBody: \n{JsonConvert.SerializeObject(dto)}");
                    retryHelper.RetrySendStatesForProjects(projectGuidList, false);
                    return;
                }

                if (Utility.IsEmpty(response))
                {
                    if (Utility.RequiresNonEmptyResponse(dto))
                    {
                        log.Error("Server returned empty response. It is not according to contract.");
                    }
                    return;
                }

                ApplyServerResponse(response);
            }, "Unexpected error while exchanging project state data with the server.");
        }

        /// <summary>
        /// Converts the reply to remote states and diffs each against the stored one under the
        /// remote lock, storing the merged result. It then requests the users the reply references
        /// and raises events from the change reports. Project names are taken from the local store.
        /// </summary>
        private void ApplyServerResponse(StatesResponse statesResponse)
        {
            if (Utility.IsEmpty(statesResponse))
            {
                return;
            }

            // The name lookup takes the local store lock on its own, for each project guid the
            // converter asks about.
            var remoteStates =  DtoConverter.DtoToRemoteProjectStates(statesResponse.Projects, s =>
            {
                lock (localProjectStateStore)
                {
                    return localProjectStateStore[s]?.ProjectName;
                }
            });

            var changesList = new List<RemoteProjectStateChangeReport>();
            lock (remoteProjectStateStore)
            {
                foreach (var remoteState in remoteStates)
                {
                    // Item1 is the merged state that replaces the stored one, and Item2 is the
                    // report of what changed; a null stored state is passed for projects not seen
                    // before.
                    var results =
                        RemoteProjectStateChangeDetector.DetectAndApplyChanges(
                            remoteProjectStateStore[remoteState.ProjectGuid], remoteState, currentUserGuid, out var details);
                    remoteProjectStateStore.AddOrUpdate(results.Item1);
                    changesList.Add(results.Item2);
                    if (!string.IsNullOrEmpty(details))
                    {
                        log.Trace(details);
                    }
                }
            }

            var userGuids = new HashSet<string>();
            foreach (var usersInfo in remoteStates.SelectMany(s => s.DocumentStates).SelectMany(d => d.Usages))
            {
                userGuids.Add(usersInfo.UserGuid);
            }

            // A last cancellation check before the blocking user load; the exception is swallowed
            // by the callers' OperationCanceledException handlers.
            cancellationTokenSource.Token.ThrowIfCancellationRequested();
            // Users are requested before any event is raised, so the user lookup has been asked
            // for every usage in the reply by the time handlers run.
            Task.Run(async () => await usersService.EnsureUsersLoadedAsync(userGuids.ToArray(), cancellationTokenSource.Token)).Wait();

            foreach (var changes in changesList)
            {
                foreach (var documentChange in changes.DocumentReports)
                {
                    // ChangeTypes is tested as a bit set, so one document report can raise both
                    // document events.
                    if ((documentChange.ChangeTypes & ChangeType.UsersChanged) > 0)
                    {
                        DocumentUsersChanged?.Invoke(this, 
                            new DocumentEventArgs(changes.ProjectGuid, documentChange.RelativePath));
                    }

                    if ((documentChange.ChangeTypes & ChangeType.ConflictEditorAppeared) > 0)
                    {
                        log.Info($"Conflict editor appeared for {changes.ProjectGuid}:{documentChange.RelativePath}");
                        ConflictEditorAppeared?.Invoke(this, 
                            new DocumentEventArgs(changes.ProjectGuid, documentChange.RelativePath));
                    }
                }

                if ((changes.ChangeTypes & ChangeType.ProjectVcsRevisionChanged) > 0)
                {
                    log.Info($"New vcs revision for {changes.ProjectGuid} appeared.");
                    ProjectVcsRevisionChanged?.Invoke(this, new ProjectEventArgs(changes.ProjectGuid));
                }
            }

            // Only reports whose ChangeTypes equals ProjectVcsRevisionChanged exactly, with no
            // other flag set, lead to a resend check.
            if (changesList.Any(a => a.ChangeTypes == ChangeType.ProjectVcsRevisionChanged))
            {
                ResendProjectsStateIfVcsRevisionChanged(changesList);
            }
        }

        /// <summary>
        /// After a revision change, it looks for projects where the user is editing a reported
        /// document locally but the server no longer lists an Edit usage by this user. Projects
        /// already pending a retry have that retry dropped. The others are queued for resending
        /// with the backoff reset to the minimum.
        /// </summary>
        private void ResendProjectsStateIfVcsRevisionChanged(ICollection<RemoteProjectStateChangeReport> changes)
        {
            var dict = new Dictionary<string, List<string>>();
            foreach (var change in changes.Where(w => w.ChangeTypes == ChangeType.ProjectVcsRevisionChanged))
            {
                dict.Add(change.ProjectGuid, change.DocumentReports.Select(s => s.RelativePath).ToList());    
            }

            if (!dict.Any())
            {
                return;
            }

            var projectGuidsToResend = new List<string>();
            
            lock (localProjectStateStore)
            {
                lock (remoteProjectStateStore)
                {
                    foreach (var remoteDocumentState in dict)
                    {
                        var projectGuid = remoteDocumentState.Key;
                        var localProject = localProjectStateStore[projectGuid];
                        var remoteProject = remoteProjectStateStore[projectGuid];

                        // Only the first local document whose RelativePath is among the reported
                        // paths is checked for each project.
                        var localDocumentsCorrespondingToRemote = localProject
                            ?.DocumentStates
                            .FirstOrDefault(n => remoteDocumentState.Value.Contains(n.RelativePath));

                        if (localDocumentsCorrespondingToRemote == null ||
                            localDocumentsCorrespondingToRemote.UserAction != LocalDocumentAction.Edit)
                        {
                            continue;
                        }

                        var remoteDocument = remoteProject?.DocumentStates.FirstOrDefault(a =>
                            a.RelativePath == localDocumentsCorrespondingToRemote.RelativePath);

                        if (remoteDocument == null)
                        {
                            continue;
                        }
                        
                        // True when no usage is an Edit by the current user, including when the
                        // document has no usages at all.
                        if (remoteDocument.Usages.All(w => w.UserGuid != currentUserGuid || w.Action != RemoteUserAction.Edit))
                        {
                            if (!projectGuidsToResend.Contains(projectGuid))
                            {
                                projectGuidsToResend.Add(projectGuid);
                            }
                        }
                    }
                }
            }

            if (!projectGuidsToResend.Any())
            {
                return;
            }
            
            var projectGuidsToRetry = new List<string>();

            foreach (var projectGuid in projectGuidsToResend)
            {
                if (retryHelper.ShouldRetry(projectGuid))
                {
                    retryHelper.StopRetryForProject(projectGuid);
                }
                else
                {
                    projectGuidsToRetry.Add(projectGuid);
                }
            }

            // The resend is not performed here; RetryHelper sends these projects on its next tick,
            // about one minimum interval later.
            retryHelper.RetrySendStatesForProjects(projectGuidsToRetry, true);
        }

        #endregion

        #region Helper methods

        /// <summary>
        /// Runs the action and treats cancellation as a normal stop. That covers a plain
        /// OperationCanceledException and an AggregateException, from .Result or .Wait, whose inner
        /// exceptions are all cancellations. Any other exception is logged with the given message
        /// and not rethrown.
        /// </summary>
        private void ExecuteWithExceptionHandling(Action action, string unexpectedErrorMessage)
        {
            try
            {
                action();
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                if (ex is AggregateException aggregateException)
                {
                    if (aggregateException.InnerExceptions.All(e => e is OperationCanceledException))
                    {
                        return;
                    }
                }

                log.Error(ex, unexpectedErrorMessage);
            }
        }

        #endregion

        /// <summary>
        /// Stops the retry and periodic timers before cancelling, so no new work is queued by them
        /// while queued and running work observes the cancelled token.
        /// </summary>
        public void Dispose()
        {
            retryHelper.Dispose();
            autoLoadStatesTimer.Dispose();
            autoSendStatesTimer.Dispose();
            cancellationTokenSource.Cancel(true);
        }

        #endregion

        #region Retry Helper

        /// <summary>
        /// Keeps the set of projects whose last send or close failed, with
        /// closedProjectGuidsToRetry marking the subset whose pending action is a close. A single
        /// timer with doubling intervals queues one work item per pending project on the
        /// processor's task factory. All set and timer changes happen under syncRoot.
        /// </summary>
        private class RetryHelper : IDisposable
        {
            private static readonly TimeSpan RetryIntervalMin = TimeSpan.FromSeconds(1);
            
            // Allow user to correct possible internet connectivity problems
            private static readonly TimeSpan RetryIntervalMax = TimeSpan.FromMinutes(5);

            private readonly Logger log = new Logger();
            private readonly InUseProcessor inUseProcessor;
            /// <summary>
            /// Current timer period; reset to RetryIntervalMin by RestartTimer and doubled on every
            /// tick up to RetryIntervalMax.
            /// </summary>
            private TimeSpan interval = RetryIntervalMin;
            /// <summary>
            /// Null whenever no retry is scheduled; StopTimer sets it back to null so a later
            /// failure starts fresh.
            /// </summary>
            private Timer timer;
            private readonly object syncRoot = new object();
            private readonly HashSet<string> projectGuidsToRetry = new HashSet<string>();
            /// <summary>
            /// Every guid in this set is also in projectGuidsToRetry, since
            /// RetryClosingsForProjects adds to both, RetrySendStatesForProjects removes only the
            /// close mark and StopRetryForProjects removes from both.
            /// </summary>
            private readonly HashSet<string> closedProjectGuidsToRetry = new HashSet<string>();
            
            public RetryHelper(InUseProcessor inUseProcessor)
            {
                this.inUseProcessor = inUseProcessor;
            }

            /// <summary>
            /// A send retry replaces a pending close for the same project by removing its close
            /// mark.
            /// </summary>
            public void RetrySendStatesForProjects(IEnumerable<string> projectGuid, bool restartTimer)
            {
                lock (syncRoot)
                {
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => projectGuidsToRetry.Add(g));
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => closedProjectGuidsToRetry.Remove(g));

                    // The timer is restarted when the caller asks for a fresh backoff or when none
                    // is running, and is otherwise left at its grown interval.
                    if (projectGuidsToRetry.Any())
                    {
                        // If we get error after retry loop we need to restart it with initial interval
                        if (restartTimer || timer == null)
                        {
                            RestartTimer();
                        }
                    }

                    LogSchedule();
                }
            }

            /// <summary>
            /// Marks the projects so the timer replays CloseProjectsInner for them instead of
            /// SendStatesInner.
            /// </summary>
            public void RetryClosingsForProjects(IEnumerable<string> projectGuid, bool restartTimer)
            {
                lock (syncRoot)
                {
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => projectGuidsToRetry.Add(g));
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => closedProjectGuidsToRetry.Add(g));
                    
                    if (projectGuidsToRetry.Any())
                    {
                        // If we get error after retry loop we need to restart it with initial interval
                        if (timer == null || restartTimer)
                        {
                            RestartTimer();
                        }
                    }

                    LogSchedule();
                }
            }

            public void StopRetryForProject(string projectGuid)
            {
                StopRetryForProjects(new [] { projectGuid });
            }

            /// <summary>
            /// When the last pending project is removed, the timer is stopped, so the next failure
            /// restarts the backoff from the minimum.
            /// </summary>
            public void StopRetryForProjects(IEnumerable<string> projectGuid)
            {
                lock (syncRoot)
                {
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => projectGuidsToRetry.Remove(g));
                    (projectGuid?.ToList() ?? new List<string>()).ForEach(g => closedProjectGuidsToRetry.Remove(g));

                    if (!projectGuidsToRetry.Any())
                    {
                        StopTimer();
                    }
                }
            }
            
            public bool ShouldRetry(string projectGuid)
            {
                lock (syncRoot)
                {
                    return projectGuidsToRetry.Contains(projectGuid);
                }
            }

            /// <summary>
            /// True only while a close retry is pending for the project, not for every project that
            /// has been closed.
            /// </summary>
            public bool IsProjectClosed(string projectGuid)
            {
                lock (syncRoot)
                {
                    return closedProjectGuidsToRetry.Contains(projectGuid);
                }
            }

            public void Dispose()
            {
                timer?.Dispose();
            }

            /// <summary>
            /// Called with syncRoot held; logs the pending guids, tagging close retries, and the
            /// current interval.
            /// </summary>
            private void LogSchedule()
            {
                if (!projectGuidsToRetry.Any() || timer == null)
                {
                    return;
                }

                var projectGuids = new List<string>();
                foreach (var projectGuid in projectGuidsToRetry)
                {
                    projectGuids.Add(projectGuid + (closedProjectGuidsToRetry.Contains(projectGuid) ? " [Closed]" : string.Empty));
                }

                log.Warn($"Retry sending data for projects {string.Join(", ", projectGuids)} in {interval}");
            }

            /// <summary>
            /// The first tick after a restart comes after RetryIntervalMin, and the interval grows
            /// from there.
            /// </summary>
            private void RestartTimer()
            {
                timer?.Dispose();
                
                interval = RetryIntervalMin;
                timer = new Timer(TimerCallback, null, interval, interval);
            }

            private void StopTimer()
            {
                timer?.Dispose();
                timer = null;
            }

            /// <summary>
            /// Doubles the interval and takes a snapshot under the lock, then queues one work item
            /// per project outside it. Each item rechecks ShouldRetry, since an earlier item or a
            /// normal send may already have cleared the project. The sequence of periods is 1s, 2s,
            /// 4s and so on to 256s, then capped at 5 minutes.
            /// </summary>
            private void TimerCallback(object state)
            {
                List<string> projectGuidsSnapshot;
                lock (syncRoot)
                {
                    // We try to send data immediately on start so if we are here this mean connection error.
                    // In this case more intensive retries may cause lot of problems for customers with bad network connection 
                    var newInterval = new TimeSpan(Math.Min(interval.Ticks * 2, RetryIntervalMax.Ticks));

                    // Change sets both the due time and the period to the new interval, so the
                    // next tick comes one doubled interval from now.
                    timer?.Change(newInterval, newInterval);
                    interval = newInterval;
                    projectGuidsSnapshot = projectGuidsToRetry.ToList();
                    
                    // A tick with nothing pending stops the timer instead of letting it keep
                    // firing.
                    if (!projectGuidsSnapshot.Any())
                    {
                        StopTimer();
                    }
                }

                foreach (var projectGuid in projectGuidsSnapshot)
                {
                    // Queued through the processor's factory, so retries take their turn behind
                    // other server work rather than running on the timer thread.
                    inUseProcessor.taskFactory.StartNew(() =>
                    {
                        if (!ShouldRetry(projectGuid))
                        {
                            return;
                        }

                        if (!IsProjectClosed(projectGuid))
                        {
                            inUseProcessor.SendStatesInner(new List<string>{projectGuid});
                        }
                        else
                        {
                            inUseProcessor.CloseProjectsInner(new[] {projectGuid});
                        }
                    }, inUseProcessor.cancellationTokenSource.Token);
                }
            }
        }

        #endregion
    }
}
