/*
 * Runs health checks over board objects, either for a whole scope or for a single check id. It
 * sends start, progress, record, done or cancelled events to the registered observers, and can
 * also feed an analytics monitor. A run takes the scope's rules and builds, per data source, the
 * list of checks paired with their contexts. It then gathers each source's data once and runs
 * every remaining check on every object. The analytics session is opened before the check loop and
 * closed in a finally block. Exceptions raised while checking are logged as errors at the
 * time-measurement step and are not rethrown.
 */
using Melnotro.HealthChecker.DataSources;
using Melnotro.HealthChecker.HealthChecks;
using Melnotro.HealthChecker.HealthChecks.Common;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using RT_AnalyticsMonitorInterface;
using RT_PCB;
using RT_LoggerInterfaces;

namespace Melnotro.HealthChecker
{
    /// <summary>
    /// Holds the observer list and the storage object. Every public entry point except the two
    /// getters runs its body through SafeAPIExecutor.Execute with the logger.
    /// </summary>
    public class HealthCheckManager : IPCB_HealthCheckManager, IPCB_HealthCheckManagerObservable
    {
        private readonly IAnalyticsMonitor2 analyticsMonitor;
        private readonly ILogger logger;
        /// <summary>
        /// Created together with the manager and handed out unchanged by GetHealthChecksStorage;
        /// the check run in this class never writes to it.
        /// </summary>
        private readonly IPCB_HealthChecksStorage healthCheckStorage = new HealthCheckStorage();
        /// <summary>
        /// Rules keyed by scope; each entry gives the data sources together with the checks that
        /// read from them.
        /// </summary>
        private readonly HealthCheckRulesBase checksByScope;
        private readonly HealthCheckDynamicContextGetter healthCheckContextGetter;
        private readonly IHealthCheckTraitProvider healthCheckTraitFactory;
        /// <summary>
        /// A plain list, so duplicates are kept and observers are notified in registration order.
        /// Observers must not add or remove observers from inside a callback, because the On*
        /// helpers walk this list with foreach and List&lt;T&gt; throws InvalidOperationException
        /// when it changes during enumeration.
        /// </summary>
        private IList<IPCB_HealthCheckManagerObserver> observers;

        /// <summary>
        /// Every dependency is required. The fields are assigned first and then checked, so a null
        /// argument throws ArgumentNullException named after the matching field.
        /// </summary>
        public HealthCheckManager(IAnalyticsMonitor2 argAnalyticsMonitor,
                                  ILogger argLogger,
                                  HealthCheckRulesBase argRules,
                                  HealthCheckDynamicContextGetter argHealthCheckContextGetter,
                                  IHealthCheckTraitProvider argHealthCheckTraitFactory)
        {
            analyticsMonitor = argAnalyticsMonitor;
            logger = argLogger;
            checksByScope = argRules;
            healthCheckContextGetter = argHealthCheckContextGetter;
            healthCheckTraitFactory = argHealthCheckTraitFactory;

            if (analyticsMonitor == null)
            {
                throw new ArgumentNullException(nameof(analyticsMonitor));
            }

            if (checksByScope == null)
            {
                throw new ArgumentNullException(nameof(checksByScope));
            }

            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (healthCheckContextGetter == null)
            {
                throw new ArgumentNullException(nameof(healthCheckContextGetter));
            }

            if (healthCheckTraitFactory == null)
            {
                throw new ArgumentNullException(nameof(healthCheckTraitFactory));
            }

            observers = new List<IPCB_HealthCheckManagerObserver>();
        }

        /// <summary>
        /// Runs every check configured for the given scope; with a null canceler the run cannot be
        /// stopped early.
        /// </summary>
        public void CheckObjects(THealthCheckScope argHealthCheckScope, IPCB_Canceler argCanceler)
        {
            SafeAPIExecutor.Execute(() =>
            {
                CheckObjectsInternal(argHealthCheckScope, argCanceler);
            }, logger);
        }

        public void CheckObjects(THealthCheckId argHealthCheckId, IPCB_Canceler argCanceler)
        {
            SafeAPIExecutor.Execute(() =>
            {
                // Keeps only the checks with the requested id. The run uses the all-scope rules,
                // so the id must appear there to be checked, and analytics is always sent because
                // the scope is eHealthCheckScopeAll.
                Func<IHealthCheck, Boolean> filter = argHealthCheck => argHealthCheck.HealthCheckId() == argHealthCheckId;
                CheckObjectsInternal(THealthCheckScope.eHealthCheckScopeAll, argCanceler, filter);
            }, logger);
        }

        /// <summary>
        /// Replays the results held by each HealthCheckManagerMainObserver to all other observers,
        /// in the same order as a live run: start, progress, records, done. The main observer is
        /// skipped so it is not fed its own data back.
        /// </summary>
        public void ResendLastResults(THealthCheckId argHealthCheckId)
        {
            SafeAPIExecutor.Execute(() =>
            {
                if(observers.Count == 0)
                {
                    return;
                }

                foreach (var observer in observers)
                {
                    if (observer is HealthCheckManagerMainObserver)
                    {
                        HealthCheckManagerMainObserver owned = observer as HealthCheckManagerMainObserver;
                        var results = owned.GetResults(argHealthCheckId);
                        OnStart(argHealthCheckId, skipMainObserver: true);
                        // When there are no stored results or no record list, the other observers
                        // still get a start, a progress of 0 of 0 and a done.
                        if (results != null && results.HasValue && results.Value.Data != null)
                        {
                            // Progress is sent once, with the stored counts, before the records
                            // rather than once per record.
                            OnReportProgress(argHealthCheckId, results.Value.CurrentCount, results.Value.TotalCount, skipMainObserver: true);
                            foreach (var item in results.Value.Data)
                            {
                                OnAddRecord(item, skipMainObserver: true);
                            }
                        }
                        else
                        {
                            OnReportProgress(argHealthCheckId, 0, 0, skipMainObserver: true);
                        }
                        OnDone(argHealthCheckId, skipMainObserver: true);
                    }
                }

            }, logger);
        }

        /// <summary>
        /// Null is ignored; an observer added twice receives every event twice.
        /// </summary>
        public void AddObserver(IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver)
        {
            SafeAPIExecutor.Execute(() =>
            {
                if (argHealthCheckManagerObserver == null)
                {
                    return;
                }
                observers.Add(argHealthCheckManagerObserver);
            }, logger);
        }

        /// <summary>
        /// Removes one occurrence; removing an observer that was never added changes nothing.
        /// </summary>
        public void RemoveObserver(IPCB_HealthCheckManagerObserver argHealthCheckManagerObserver)
        {
            SafeAPIExecutor.Execute(() =>
            {
                if (argHealthCheckManagerObserver == null)
                {
                    return;
                }
                observers.Remove(argHealthCheckManagerObserver);
            }, logger);
        }

        public IPCB_HealthChecksStorage GetHealthChecksStorage()
        {
            return healthCheckStorage;
        }

        /// <summary>
        /// Sums the object counts of all sources, so two sources with 3 and 5 objects give 8; this
        /// total is used only for the progress report sent at the start.
        /// </summary>
        private static int GetObjectsCount(IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources)
        {
            int totalObjectsToCheckCount = 0;
            foreach (var dsPair in argChecksWithObjectsSources)
            {
                totalObjectsToCheckCount += dsPair.Item1.GetObjects().Count;
            }

            return totalObjectsToCheckCount;
        }

        /// <summary>
        /// Collects the distinct check ids of all sources. An id present in two sources appears
        /// once, so observers get one start and one done per id.
        /// </summary>
        private static HashSet<THealthCheckId> GetCheckIdSet(IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources)
        {
            HashSet<THealthCheckId> checkIdSet = new HashSet<THealthCheckId>();
            foreach (var dsPair in argChecksWithObjectsSources)
            {
                foreach(var test in dsPair.Item2)
                {
                    var healthCheck = test.Item1;
                    THealthCheckId healthCheckId = healthCheck.HealthCheckId();
                    checkIdSet.Add(healthCheckId);
                }
            }

            return checkIdSet;
        }

        #region waist infrastucture

        /// <summary>
        /// Observers get no events at all when the scope has no rules, no sources, or no check left
        /// after the filter; otherwise the run continues to the timed step.
        /// </summary>
        private void CheckObjectsInternal(THealthCheckScope argHealthCheckScope, IPCB_Canceler argCanceler, Func<IHealthCheck, Boolean> argCheckFlter = null)
        {
            var checksWithDataSource = GetDataSourceForScope(argHealthCheckScope);
            if (checksWithDataSource == null)
            {
                return;
            }
            var preparedData = GetPreparedDataFromSources(checksWithDataSource, argCheckFlter);
            if (preparedData.Count > 0)
            {
                CheckObjectsInternalWithTimeMeasurement(argHealthCheckScope, preparedData, argCanceler);
            }
        }

        /// <summary>
        /// Returns null both for an unknown scope and for a scope with an empty source set, so
        /// callers need only one null check.
        /// </summary>
        private ISet<DataSourceChecks> GetDataSourceForScope(THealthCheckScope argHealthCheckScope)
        {
            if (!checksByScope.TryGetValue(argHealthCheckScope, out var scopeDescription))
            {
                return null;
            }
            ISet<DataSourceChecks> checksWithDataSource = scopeDescription.GetChecksWithDataSource();

            if (checksWithDataSource.Count == 0)
            {
                return null;
            }

            return checksWithDataSource;
        }

        /// <summary>
        /// Builds one pair per data source: the source's data and its checks paired with contexts.
        /// A source whose checks are all filtered out is skipped before GetData is called, so its
        /// data is never gathered. Data collection is bracketed by trace-level start and stop log
        /// entries.
        /// </summary>
        private List<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> GetPreparedDataFromSources(ISet<DataSourceChecks> checksWithDataSource, Func<IHealthCheck, Boolean> argCheckFlter)
        {
            List<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> result = new List<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>>();
            var preparingDataLogMessage = ClassNameGetter.Get(this) + ".RunCheckObjectsForScope.CollectDataFromDataSources";
            logger.LogStartProcess(preparingDataLogMessage, level: TLogLevel.TLOG_TRACE);
            foreach (var item in checksWithDataSource)
            {
                List<Tuple<IHealthCheck, IHealthCheckCommonContext>> decoratedChecks = DecorateChecksWithContexts(item.HealthChecks, argCheckFlter);
                if (decoratedChecks.Count == 0)
                {
                    continue;
                }
                result.Add(new Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>(item.HealthCheckDataSource.GetData(), decoratedChecks));
            };
            logger.LogStopProcess(preparingDataLogMessage, level: TLogLevel.TLOG_TRACE);

            return result;
        }

        /// <summary>
        /// Brackets the run with trace start and stop entries. Any exception from the analytics or
        /// check steps is logged as an error with its full text and not rethrown, and the stop
        /// entry is written in every case.
        /// </summary>
        private void CheckObjectsInternalWithTimeMeasurement(THealthCheckScope argHealthCheckScope, List<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argpPreparedData, IPCB_Canceler argCanceler)
        {
            var testLogMessage = ClassNameGetter.Get(this) + ".CheckObjectsInternalSafe()";
            logger.LogStartProcess(testLogMessage, level: TLogLevel.TLOG_TRACE);
            try
            {
                CheckObjectsInternalWithAnalyticsIfNeeded(argHealthCheckScope, argpPreparedData, argCanceler);
            }
            catch (Exception ex)
            {
                logger.Log(TLogLevel.TLOG_ERROR, ex.ToString());
            }
            finally
            {
                logger.LogStopProcess(testLogMessage, level: TLogLevel.TLOG_TRACE);
            }
        }

        /// <summary>
        /// A null filter keeps every check. The result is a new list, so later removal of triggered
        /// bool checks changes only this run's copy and never the rules.
        /// </summary>
        private List<Tuple<IHealthCheck, IHealthCheckCommonContext>> DecorateChecksWithContexts(IList<IHealthCheck> argChecks, Func<IHealthCheck, Boolean> filter = null)
        {
            List<Tuple<IHealthCheck, IHealthCheckCommonContext>> decoratedChecks = new List<Tuple<IHealthCheck, IHealthCheckCommonContext>>();
            foreach (var healthCheck in argChecks)
            {
                if (filter != null && !filter(healthCheck))
                {
                    continue;
                }
                decoratedChecks.Add(GetHealthCheckWithContext(healthCheck));
            }
            return decoratedChecks;
        }

        /// <summary>
        /// The context is null for checks that supply no dynamic context, and Check receives that
        /// null as it is.
        /// </summary>
        private Tuple<IHealthCheck, IHealthCheckCommonContext> GetHealthCheckWithContext(IHealthCheck argCheck)
        {
            IHealthCheckCommonContext context = healthCheckContextGetter.Get(argCheck);
            return new Tuple<IHealthCheck, IHealthCheckCommonContext>(argCheck, context);
        }

        #endregion

        #region analytics

        /// <summary>
        /// Analytics is sent for a run over the all scope, or for any other scope when
        /// RoutingViaCheck is among the run's checks.
        /// </summary>
        private bool IsAnalyticsShouldBeSent(THealthCheckScope argHealthCheckScope, IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources)
        {
            if(argHealthCheckScope == THealthCheckScope.eHealthCheckScopeAll)
            {
                return true;
            }

            HashSet<THealthCheckId> checkIds = GetCheckIdSet(argChecksWithObjectsSources);
            if (checkIds.Contains(THealthCheckId.RoutingViaCheck))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Per-check rule used when reporting values. In a narrower scope, a session opened because
        /// RoutingViaCheck is present still receives values only from that check.
        /// </summary>
        private bool IsAnalyticsShouldBeSent(THealthCheckScope argHealthCheckScope, THealthCheckId id)
        {
            if (argHealthCheckScope == THealthCheckScope.eHealthCheckScopeAll)
            {
                return true;
            }

            if (id == THealthCheckId.RoutingViaCheck)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// A nullable struct whose members are references, so every copy passed by value shares the
        /// same set and dictionary. Updates made through any copy are therefore seen by
        /// FinishAnalyticsMonitor.
        /// </summary>
        struct AnalyticsMonitorContext
        {
            public ulong SessionId;
            /// <summary>
            /// Analytics names of non-bool checks that received values in this session; each one is
            /// finalised with ReportValue at the end.
            /// </summary>
            public ISet<string> SessionReports;
            /// <summary>
            /// For each analytics name of a bool check, records whether any violation was seen
            /// during the run.
            /// </summary>
            public IDictionary<string, bool> BoolChecks;
        }

        private void CheckObjectsInternalWithAnalyticsIfNeeded(THealthCheckScope argHealthCheckScope, IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources, IPCB_Canceler argCanceler)
        {
            // Analytics block
            //----------------
            bool isErrorOccured = true;
            AnalyticsMonitorContext? analyticsContext = null;
            // The session is opened before the try block, so if creating it fails the finally
            // block is skipped and there is nothing to close.
            if (IsAnalyticsShouldBeSent(argHealthCheckScope, argChecksWithObjectsSources))
            {
                analyticsContext = StartAnalyticsMonitor();
            }
            // isErrorOccured starts true and is cleared only after CheckObjectsRaw returns, so an
            // exception from the zero-value seeding or from the check loop leaves it set.
            try
            {
                if (analyticsContext.HasValue)
                {
                    // Seeds every eligible check with zero, so a check that finds nothing is still
                    // reported.
                    InitAnalyticsReportWithZeroViolations(argHealthCheckScope, argChecksWithObjectsSources, analyticsContext);
                }
                // A cancelled run returns normally here, so the values gathered up to cancellation
                // are still sent.
                CheckObjectsRaw(argHealthCheckScope, argChecksWithObjectsSources, argCanceler, analyticsContext);
                isErrorOccured = false;
            }
            finally
            {
                if (analyticsContext.HasValue)
                {
                    if (isErrorOccured)
                    {
                        // After an exception the numeric reports are dropped, but the session is
                        // still destroyed and the bool values gathered so far are still tracked.
                        analyticsContext.Value.SessionReports.Clear();
                    }
                    FinishAnalyticsMonitor(analyticsContext);
                }
            }
            //----------------
            // Analytics block
        }

        /// <summary>
        /// Runs the checks source by source and object by object. For each check id, observers get
        /// a start and a progress of 0 of the total first, and at the end a done or cancelled
        /// through the finally block, even if a check throws.
        /// </summary>
        private void CheckObjectsRaw(THealthCheckScope argHealthCheckScope, IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources, IPCB_Canceler argCanceler, AnalyticsMonitorContext? argAnalyticsMonitorContext)
        {
            #region vars
            // Without a canceler the run cannot stop early.
            IsCancelledRoutine cancelledRoutine = argCanceler == null ? null : new IsCancelledRoutine(argCanceler);
            // Starts the first CPU-time lap with the default 300 ms threshold.
            cancelledRoutine?.StartTimeSpanBeforeCheck();
            bool isCancelled = false;
            // Общее количество объектов для проверки
            int totalObjectsToCheckCount = GetObjectsCount(argChecksWithObjectsSources);
            // Счетчик для подсчета количество проверенных объектов
            int checkedObjectsCount = 0;
            // Плучаем подмножество проверок, которые будут выполняться в одной и компании с нашей 
            var checkIdSet = GetCheckIdSet(argChecksWithObjectsSources);
            #endregion

            // Если проверки закончились с результатом, сообщяем об окончании проверки и выходим
            try
            {
                #region prepare
                MarkCheckingBegin(totalObjectsToCheckCount, checkedObjectsCount, checkIdSet);
                #endregion
                foreach (var dsPair in argChecksWithObjectsSources)
                {
                    IList<IAgileObject> objects = dsPair.Item1.GetObjects();
                    Tuple<IHealthCheck, IHealthCheckCommonContext> triggeredOnceCheckToExcludeFromFurtherChecks = null;
                    // Progress restarts at zero for each source and is reported against that
                    // source's object count, not the total from GetObjectsCount; with sources of 3
                    // and 5 objects, progress in the second source starts at 0 of 5.
                    checkedObjectsCount = 0;
                    for (int i = 0; i < objects.Count; i++)
                    {
                        // Cancellation is tested before each object, so an object already being
                        // checked always finishes all its checks.
                        if (cancelledRoutine != null)
                        {
                            if (cancelledRoutine.IsCancelled())
                            {
                                isCancelled = true;
                                // здесь прерывание проверки
                                break;
                            }
                        }
                        IAgileObject agObject = objects[i];
                        // Null objects are skipped without advancing the progress counter.
                        if (agObject == null)
                        {
                            continue;
                        }
                        CheckObjectRawAndReport(argHealthCheckScope, agObject, checkedObjectsCount, objects.Count, dsPair.Item2, argAnalyticsMonitorContext, out triggeredOnceCheckToExcludeFromFurtherChecks);
                        // A bool check that fired is dropped from this source's list, so it does
                        // not run on the remaining objects. The removal happens here, outside the
                        // loop over checks in CheckObjectRawAndReport, so no list changes while it
                        // is being enumerated.
                        if (triggeredOnceCheckToExcludeFromFurtherChecks != null)
                        {
                            dsPair.Item2.Remove(triggeredOnceCheckToExcludeFromFurtherChecks);
                            triggeredOnceCheckToExcludeFromFurtherChecks = null;
                        }

                        checkedObjectsCount++;
                    }
                    // Cancellation also leaves the outer loop, so later sources are not checked.
                    if (isCancelled)
                    {
                        break;
                    }
                }
            }
            finally
            {
                // An exception leaves isCancelled false, so observers get done rather than
                // cancelled in that case.
                MarkCheckingEnd(isCancelled, checkIdSet);
            }
        }

        /// <summary>
        /// Limits how often the canceler is asked. It is polled only after the process has used at
        /// least the threshold of CPU time since the last poll, and a positive answer is latched.
        /// </summary>
        private class IsCancelledRoutine
        {
            private readonly Process process;
            private readonly IPCB_Canceler canceler;
            private TimeSpan startLapTime;
            private int maxDelayForCancelInMs = 0;
            private bool isCancelled;

            public IsCancelledRoutine(IPCB_Canceler argCanceler)
            {
                canceler = argCanceler;
                // TotalProcessorTime is CPU time summed over all threads of the process, not
                // wall-clock time, so time spent idle does not count toward the threshold.
                process = Process.GetCurrentProcess();
                isCancelled = false;
            }

            public void StartTimeSpanBeforeCheck(int argMaxDelayForCancelInMs = 300)
            {
                maxDelayForCancelInMs = argMaxDelayForCancelInMs;
                startLapTime = process.TotalProcessorTime;
            }

            /// <summary>
            /// Say a lap starts at 1000 ms of CPU time with the 300 ms threshold. A call at 1250 ms
            /// returns false without asking the canceler, while a call at 1320 ms moves the lap
            /// start to 1320 ms and returns the canceler's answer. Once the answer is true, later
            /// calls return true without polling.
            /// </summary>
            public bool IsCancelled()
            {
                if (isCancelled)
                {
                    return isCancelled;
                }
                bool maxDelayExceeded = (process.TotalProcessorTime - startLapTime).TotalMilliseconds >= maxDelayForCancelInMs;
                if (maxDelayExceeded)
                {
                    startLapTime = process.TotalProcessorTime;
                }
                isCancelled = maxDelayExceeded && canceler.IsCancelled();
                return isCancelled;
            }
        }

        /// <summary>
        /// Sends one event per check id: cancelled if the run stopped early, otherwise done.
        /// </summary>
        private void MarkCheckingEnd(bool isCancelled, HashSet<THealthCheckId> checkIdSet)
        {
            foreach (var checkId in checkIdSet)
            {
                if (isCancelled)
                {
                    OnCancelled(checkId);
                }
                else
                {
                    OnDone(checkId);
                }
            }
        }

        /// <summary>
        /// CheckObjectsRaw passes zero as the checked count, so each id starts at 0 of the overall
        /// total.
        /// </summary>
        private void MarkCheckingBegin(int totalObjectsToCheckCount, int checkedObjectsCount, HashSet<THealthCheckId> checkIdSet)
        {
            foreach (var checkId in checkIdSet)
            {
                OnStart(checkId);
                OnReportProgress(checkId, checkedObjectsCount, totalObjectsToCheckCount);
            }
        }

        /// <summary>
        /// Opens a new report session with fresh, empty collections for one run.
        /// </summary>
        private AnalyticsMonitorContext StartAnalyticsMonitor()
        {
            AnalyticsMonitorContext result = new AnalyticsMonitorContext()
            {
                SessionId = analyticsMonitor.CreateReportSession(),
                SessionReports = new HashSet<string>(),
                BoolChecks = new Dictionary<string, bool>()
            };

            return result;
        }

        /// <summary>
        /// Bool checks start with a false entry, and every other eligible check is added to the
        /// session with a value of 0. A check that appears in several sources gets one zero per
        /// occurrence.
        /// </summary>
        private void InitAnalyticsReportWithZeroViolations(THealthCheckScope argHealthCheckScope, IList<Tuple<HealthCheckData, List<Tuple<IHealthCheck, IHealthCheckCommonContext>>>> argChecksWithObjectsSources, AnalyticsMonitorContext? argAnalyticsMonitorContext)
        {
            foreach (var dsPair in argChecksWithObjectsSources)
            {
                foreach (var checkPair in dsPair.Item2)
                {
                    if(IsAnalyticsShouldBeSent(argHealthCheckScope, checkPair.Item1.HealthCheckId()))
                    {
                        ReportToAnalyticsMonitor(argAnalyticsMonitorContext, HealthCheckAnalyticsNameGetter.Get(checkPair.Item1), 0, checkPair.Item1 is IBoolHealthCheck);

                    }
                }
            }
        }

        /// <summary>
        /// Closes the run's analytics. Each numeric name is finalised as a percent report under its
        /// own name, then the session is destroyed, and then each bool result is tracked through
        /// the IAnalyticsMonitor view of the same monitor, which needs no session.
        /// </summary>
        private void FinishAnalyticsMonitor(AnalyticsMonitorContext? argAnalyticsMonitorContext)
        {
            foreach (var item in argAnalyticsMonitorContext.Value.SessionReports)
            {
                analyticsMonitor.ReportValue(argAnalyticsMonitorContext.Value.SessionId, item, TReportType.RT_Percent, item);
            }
            analyticsMonitor.DestroyReportSession(argAnalyticsMonitorContext.Value.SessionId);

            IAnalyticsMonitor sessionLessMonitor = analyticsMonitor as IAnalyticsMonitor;
            foreach (var pair in argAnalyticsMonitorContext.Value.BoolChecks)
            {
                sessionLessMonitor.TrackFeatureBoolean(pair.Key, "", pair.Value);
            }
        }

        /// <summary>
        /// Runs every check in the source's list on one object, in list order. A null record means
        /// the check found nothing, and nothing is reported. A non-null record is sent to
        /// observers, followed by a progress update for that check id. The out value hands a fired
        /// bool check back to the caller for removal.
        /// </summary>
        private void CheckObjectRawAndReport(THealthCheckScope argHealthCheckScope, IAgileObject argObject, int argCheckedObjectsCount, int argTotalObjectsToCheckCount, List<Tuple<IHealthCheck, IHealthCheckCommonContext>> argHealthChecks, AnalyticsMonitorContext? argAnalyticsMonitorContext, out Tuple<IHealthCheck, IHealthCheckCommonContext> argTriggeredOnceCheckToExcludeFromFurtherChecks)
        {
            argTriggeredOnceCheckToExcludeFromFurtherChecks = null;
            foreach (var healthCheckAndContext in argHealthChecks)
            {
                IPCB_HealthCheckRecord healthCheckRecord = healthCheckAndContext.Item1.Check(argObject, healthCheckAndContext.Item2);
                // Если проверка обнаружила проблему и вернула отчет о последней
                if (healthCheckRecord != null)
                {
                    // Отправляем отчет о проблеме как событие
                    OnAddRecord(healthCheckRecord);
                    // Обновляем прогресс
                    OnReportProgress(healthCheckAndContext.Item1.HealthCheckId(), argCheckedObjectsCount, argTotalObjectsToCheckCount);

                    // Если это проверка bool
                    bool isBoolCheck = healthCheckAndContext.Item1 is IBoolHealthCheck;
                    // Values are added only when a session exists and this check is eligible under
                    // the per-check rule.
                    if (argAnalyticsMonitorContext.HasValue && IsAnalyticsShouldBeSent(argHealthCheckScope, healthCheckAndContext.Item1.HealthCheckId()))
                    {
                        //...то учитываем статистику о найденной ошибки помеченным именем
                        string analyticsName = HealthCheckAnalyticsNameGetter.Get(healthCheckAndContext.Item1);
                        ReportToAnalyticsMonitor(argAnalyticsMonitorContext, analyticsName, healthCheckRecord.GetViolationsCount(), isBoolCheck);
                    }
                    // сохраняем проверку для удаления из дальнейших проверок если IBoolCheck
                    if (isBoolCheck)
                    {
                        argTriggeredOnceCheckToExcludeFromFurtherChecks = healthCheckAndContext;
                    }
                }
            }
        }

        /// <summary>
        /// Bool checks accumulate with OR, so once any violation is seen the name stays true:
        /// counts of 0, 3 and 0 leave false, then true, then true. For any other check, each call
        /// passes its violation count to AddValue under the check's analytics name.
        /// </summary>
        private void ReportToAnalyticsMonitor(AnalyticsMonitorContext? argAnalyticsMonitorContext, string argAnalyticsName, int argViolationsCount, bool argIsBoolCheck)
        {
            if (argIsBoolCheck)
            {
                bool analyticsValue = false;
                if (!argAnalyticsMonitorContext.Value.BoolChecks.TryGetValue(argAnalyticsName, out analyticsValue))
                {
                    argAnalyticsMonitorContext.Value.BoolChecks.Add(argAnalyticsName, argViolationsCount > 0);
                }
                else
                {
                    argAnalyticsMonitorContext.Value.BoolChecks[argAnalyticsName] = analyticsValue || argViolationsCount > 0; 
                }
                return;
            }
            
            // The set keeps each name once, so FinishAnalyticsMonitor reports each name a single
            // time however many values were added.
            if (!argAnalyticsMonitorContext.Value.SessionReports.Contains(argAnalyticsName))
            {
                argAnalyticsMonitorContext.Value.SessionReports.Add(argAnalyticsName);
            }
            analyticsMonitor.AddValue(argAnalyticsMonitorContext.Value.SessionId, argAnalyticsName, argViolationsCount);
        }

        #endregion

        #region IPCB_HealthCheckManager Members
        /// <summary>
        /// Delegates to the trait provider without SafeAPIExecutor, so an exception from the
        /// provider is not caught here.
        /// </summary>
        public IPCB_HealthCheckTypeTrait GetHealthCheckTypeTrait(THealthCheckId argHealthCheckId)
        {
            return healthCheckTraitFactory.Get(argHealthCheckId);
        }
        #endregion

        #region IPCB_HealthCheckManagerObserver wrapper

        /// <summary>
        /// Each notification helper has the same shape: it skips HealthCheckManagerMainObserver
        /// instances when asked, tolerates null entries and calls observers in list order.
        /// </summary>
        private void OnStart(THealthCheckId argHealthCheckId, bool skipMainObserver = false)
        {
            foreach (var observer in observers)
            {
                if (skipMainObserver && observer is HealthCheckManagerMainObserver)
                {
                    continue;
                }
                observer?.OnStart(argHealthCheckId);
            }
        }

        private void OnDone(THealthCheckId argHealthCheckId, bool skipMainObserver = false)
        {
            foreach (var observer in observers)
            {
                if(skipMainObserver && observer is HealthCheckManagerMainObserver)
                {
                    continue;
                }
                observer?.OnDone(argHealthCheckId);
            }
        }
        private void OnCancelled(THealthCheckId argHealthCheckId, bool skipMainObserver = false)
        {
            foreach (var observer in observers)
            {
                if (skipMainObserver && observer is HealthCheckManagerMainObserver)
                {
                    continue;
                }
                observer?.OnCancelled(argHealthCheckId);
            }
        }

        private void OnAddRecord(IPCB_HealthCheckRecord argRecord, bool skipMainObserver = false)
        {
            foreach (var observer in observers)
            {
                if (skipMainObserver && observer is HealthCheckManagerMainObserver)
                {
                    continue;
                }
                observer?.OnAddRecord(argRecord);
            }
        }

        /// <summary>
        /// Counts are passed on as given: callers send 0 of the total at start, per-source counts
        /// during a run, and the stored counts on replay.
        /// </summary>
        private void OnReportProgress(THealthCheckId argHealthCheckId, int argCurrentCount, int argTotalCount, bool skipMainObserver = false)
        {
            foreach (var observer in observers)
            {
                if (skipMainObserver && observer is HealthCheckManagerMainObserver)
                {
                    continue;
                }
                observer?.OnReportProgress(argHealthCheckId, argCurrentCount, argTotalCount);
            }
        }
        #endregion
    }
}
