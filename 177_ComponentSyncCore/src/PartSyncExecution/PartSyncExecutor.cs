/*
 * Runs one part synchronization. It logs in once, then handles every table of every configured
 * data source in turn: it reads the table's rows as grouped parts, removes the server parts the
 * table no longer has (or all of them when targeted removal isn't available), and uploads the
 * table's parts. Progress messages go to the Progress event, and a handler that sets Cancel stops
 * the run at the points that allow it. Per-part upload failures only turn the result into
 * WithErrors, while a failure to log in, read or reach the server ends the run with an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RT_AnalyticsMonitorInterface;
using Melnotro.Sdk.DxpAppServer;
using Melnotro.Sdk.DxpAppServer.Contracts.PlmPartSyncService;
using ComponentSync.Core.Configuration;
using ComponentSync.Core.Execution;

namespace ComponentSync.Core.PartSyncExecution
{
    internal class PartSyncExecutor : ISynchronizationExecutor
    {
        private const string LoggerName = "PartSyncExecutor";
        private static readonly NLog.Logger Log = NLog.LogManager.GetLogger(LoggerName);

        /// <summary>
        /// The ?. call in Execute skips tracking when this is null.
        /// </summary>
        private readonly IAnalyticsMonitor analyticsMonitor = Utility.GetAnalyticMonitor();

        public PartSyncExecutor(PartSyncConfiguration configuration)
        {
            this.NLogLoggerName = LoggerName;
            // Its token is checked at the start of each table's upload stage and passed to the
            // server calls. A cancellation surfaces from UploadParts as
            // SynchronizationStoppedByUserException.
            this.CancellationTokenSourceIfSupported = new CancellationTokenSource();
            this.Configuration = configuration;
        }

        public SynchronizationResult Execute()
        {
            int totalRowCount = 0;
            bool hasErrors = false;

            // Login happens once, before any table is read, so a login failure throws before any
            // server data is changed.
            PlmPartSyncClient client = this.Login();

            foreach (DataSource source in this.Configuration.DataSources)
            {
                foreach (PartDataSourceTable table in source.Tables.Cast<PartDataSourceTable>())
                {
                    // The list is materialized because it is used three times: compared against
                    // the server parts, uploaded, and counted. For example, two rows with the same
                    // manufacturer and MPN count as 1.
                    List<DTOPlmPart> parts = this.ReadParts(table).ToList();
                    bool errorsLogged;
                    // errorsLogged becomes true only when some uploaded part was rejected. Failed
                    // removals are logged but leave it false, and other failures throw instead of
                    // setting it.
                    this.UploadParts(client, table.PlmInstanceId, parts, this.CancellationTokenSourceIfSupported.Token, out errorsLogged);
                    hasErrors |= errorsLogged;
                    totalRowCount += parts.Count;
                }
            }

            // This counts grouped parts across all tables, not source rows; for example, 3 parts
            // in one table and 2 in another are tracked as 5.
            analyticsMonitor?.TrackFeatureValue("CustomParts", "Quantity", totalRowCount);

            if (hasErrors)
                return SynchronizationResult.WithErrors;

            return SynchronizationResult.Success;
        }

        private PartSyncConfiguration Configuration { get; }

        #region Stages

        private PlmPartSyncClient Login()
        {
            this.RaiseProgress(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_LogOn, this.Configuration.Destination.Name));
            try
            {
                return PlmPartSyncClientFactory.LoginToServer(this.Configuration.Destination);
            }
            catch (SynchronizationException)
            {
                // A SynchronizationException passes through unchanged, while any other exception
                // is logged and wrapped with a localized login message.
                throw;
            }
            catch (Exception ex)
            {
                Log.Error($"Cannot login to destination:\n{ex}");
                throw new SynchronizationException(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Error_CannotLogin, ex.Message), ex);
            }
        }

        private IEnumerable<DTOPlmPart> ReadParts(PartDataSourceTable table)
        {
            // canStopNow keeps its default of false here, so a Cancel request from a handler is
            // ignored during this stage.
            this.RaiseProgress(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_ExtractingDataForTable0, table.FullName));
            Log.Info($"Extracting data from table '{table.FullName}'");
            return PlmPartReader.ReadParts(table);
        }



        /// <summary>
        /// Makes the server's parts for one PLM instance follow the given list. It first removes
        /// the server parts that are absent from the list (or all parts when targeted removal isn't
        /// supported), then uploads every part. errorsLogged reports only per-part upload failures;
        /// any other failure throws.
        /// </summary>
        private void UploadParts(PlmPartSyncClient client, string plmInstanceId, ICollection<DTOPlmPart> parts, CancellationToken cancellationToken, out bool errorsLogged)
        {
            errorsLogged = false;
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                // This SynchronizationException is caught by the general catch below and rethrown,
                // wrapped in another SynchronizationException that carries the instance id.
                if (string.IsNullOrWhiteSpace(plmInstanceId))
                {
                    throw new SynchronizationException(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_PlmInstanceIdCannotBeEmpty);
                }
                // The support probe runs once for each table, before any real removal, and sends
                // its own server request each time.
                if (this.ServerSupportsRemovePartMethod(client, plmInstanceId))
                {
                    this.RaiseProgress(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_DeletingMissingPartsForTable0FromServer, plmInstanceId), true);
                    var serverParts = client.GetTimestampsAsync(plmInstanceId, cancellationToken).GetAwaiter().GetResult();
                    Log.Info($"Receive '{serverParts.Count}' existing manufacturer parts for PlmInstanceId '{plmInstanceId}'");
                    // A server part counts as missing when no local part matches both its
                    // manufacturer name and its MPN, ignoring case. For example, server ("abc",
                    // "r1") matches local ("ABC", "R1") and is kept.
                    var missingParts = serverParts
                        .Where(serverPart => !parts.Any(item => string.Equals(item.ManufacturerName, serverPart.ManufacturerName, StringComparison.OrdinalIgnoreCase) && string.Equals(item.MPN, serverPart.MPN, StringComparison.OrdinalIgnoreCase)))
                        .ToList();
                    if (missingParts.Any())
                    {
                        Log.Info($"Ready to remove '{missingParts.Count}' missing manufacturer parts for PlmInstanceId '{plmInstanceId}'");
                        // The removal results are reported per part; failures are only logged and
                        // do not set errorsLogged.
                        var results = client.RemovePartsAsync(plmInstanceId, missingParts, cancellationToken).GetAwaiter().GetResult();
                        Log.Info($"Removed '{results.Count(item => item.Success)}' manufacturer parts for PlmInstanceId '{plmInstanceId}'");
                        foreach (var result in results.Where(item => !item.Success).ToList())
                        {
                            Log.Error($"Error with remove {result.ManufacturerName} - {result.MPN}  :  {result.Message}");
                        }
                    }
                }
                else
                {
                    // Without targeted removal the whole instance is cleared, so the upload that
                    // follows becomes a full replacement.
                    this.RaiseProgress(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_DeletingAllPartsForTable0FromServer, plmInstanceId), true);
                    Log.Info($"Removing All Parts for PlmInstanceId '{plmInstanceId}'");
                    client.RemoveAllPartsAsync(plmInstanceId, cancellationToken).GetAwaiter().GetResult();
                    Log.Info($"Removed All Parts for PlmInstanceId '{plmInstanceId}'");
                }

                this.RaiseProgress(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Message_SendingDataForTable0ToServer, plmInstanceId), true);
                Log.Info($"Sending {parts.Count} manufacturer parts for PlmInstanceId '{plmInstanceId}')");
                // Only the failed items are kept, so an empty list means the server accepted every
                // part.
                var uploadPartAsyncResult = client.UploadPartAsync(plmInstanceId, parts, cancellationToken).GetAwaiter().GetResult().Where(item => !item.Success).ToList();
                if (uploadPartAsyncResult.Any())
                {
                    foreach (var value in uploadPartAsyncResult)
                    {
                        Log.Error($"{value.ManufacturerName} - {value.MPN}  :  {value.Message}");
                        errorsLogged = true;
                    }
                }
                else
                    Log.Info("Synchronization accomplished successfully");
            }
            catch (OperationCanceledException ex)
            {
                // A cancellation raised by the token or by the awaited calls is turned into the
                // same user-stop exception that RaiseProgress throws.
                throw new SynchronizationStoppedByUserException(ex);
            }
            catch (SynchronizationStoppedByUserException)
            {
                // This catch must come before the general one, or a stop raised by RaiseProgress
                // would be wrapped as a data-loading error.
                throw;
            }
            catch (Exception ex)
            {
                Log.Warn($"Error retrieving data from '{plmInstanceId}': {ex}");
                // Every other failure, including an empty PLM instance id, is wrapped with the
                // instance id and the inner message.
                throw new SynchronizationException(string.Format(ComponentSync.Core.Resources.LocalizedStrings.Synchronization_Error_CannotLoadDataForTable01, plmInstanceId, ex.Message), ex);
            }
        }

        #endregion

        #region Plm part synchronization stages

        /// <summary>
        /// Probes for removal support by asking the server to remove one part whose random GUID
        /// names cannot match a stored part. A non-empty result list (the expected single failure)
        /// counts as support, and an empty list as no support. Exceptions from the call reach the
        /// general catch in UploadParts.
        /// </summary>
        private bool ServerSupportsRemovePartMethod(PlmPartSyncClient client, string plmInstanceId)
        {
            // Try to remove a part that cannot exist on the server
            var parts = new List<DTOPlmPartTimestamp>
                        {
                            new DTOPlmPartTimestamp
                            {
                                ManufacturerName = Guid.NewGuid().ToString(),
                                MPN = Guid.NewGuid().ToString(),
                                SyncTimestamp = DateTime.Now
                            }
                        };
            var result = client.RemovePartsAsync(plmInstanceId, parts, CancellationToken.None).GetAwaiter().GetResult();

            return result.Count > 0; // Server supports RemovePart method and currently one record is failed as expected
        }
        #endregion

        #region Helper methods

        /// <summary>
        /// Invokes the Progress handlers synchronously. A handler may set Cancel, but only calls
        /// that pass canStopNow as true turn this into SynchronizationStoppedByUserException; the
        /// other calls ignore it.
        /// </summary>
        private void RaiseProgress(string status, bool canStopNow = false)
        {
            var args = new SynchronizationProgressEventArgs(status);
            this.Progress?.Invoke(this, args);
            if (args.Cancel && canStopNow)
                throw new SynchronizationStoppedByUserException(null);
        }

        public CancellationTokenSource CancellationTokenSourceIfSupported { get; }
        public string NLogLoggerName { get; }

        public event EventHandler<SynchronizationProgressEventArgs> Progress;
        #endregion
    }
}
