/*
 * Downloads and uploads part-request attachments through progress-reporting view models whose
 * outcome is published through a TaskCompletionSource exposed as AsyncTask.
 * AttachmentsDownloadManager downloads one file, described by an "id|localPath" entry, with
 * WebClient. AttachmentsFromSuppliersUploadManager handles supplier URLs one at a time: it
 * downloads each file to the temp folder with a nested download manager, forwards that manager's
 * progress, and then uploads the file. It collects the upload results and the URLs that failed.
 */
using File = System.IO.File;
using Path = System.IO.Path;

namespace Plugins.PartRequests.Wpf
{
    using Tuple = System.Tuple;
    using Environment = System.Environment;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Melnotro.Controls;
    using VaultExplorer.Common.Classes;
    using VaultExplorer.Common.Interfaces.DynamicButtons;
    using VaultExplorer.Common.Interfaces.Services;
    using VaultExplorer.Common.Managers;
    using VaultExplorer.Common.Utils;
    using VaultExplorer.Common.Wpf.ViewModels;
    using Properties;

    /// <summary>
    /// Holds attachment names to delete and to add. A default instance has both lists null; only
    /// the bool constructor creates them, and it ignores its argument.
    /// </summary>
    public struct AttachmentsStorage
    {
        public AttachmentsStorage(bool skipInit)
        {
            // Assigning this first initialises every field of the struct, which is required before
            // the get-only properties below are set.
            this = new AttachmentsStorage();

            ToDelete = new List<string>();
            ToAdd = new List<string>();
        }

        public List<string> ToDelete { get; }

        public List<string> ToAdd { get; }
    }

    public abstract class AttachmentsAbstractManager : PleaseWaitViewModel
    {
        /// <summary>
        /// Both arguments must be non-null. The meaning of each entry depends on the subclass:
        /// "id|localPath" for downloads, and a supplier URL for the supplier upload manager.
        /// </summary>
        public AttachmentsAbstractManager(IPartRequestDataProvider dataProvider, IList<string> attachmentIds)
        {
            ContractsHelper.RequiresNotNullArgument(dataProvider, nameof(dataProvider));
            ContractsHelper.RequiresNotNullArgument(attachmentIds, nameof(attachmentIds));

            DataProvider = dataProvider;
            AttachmentIds = attachmentIds;
        }

        /// <summary>
        /// The first TrySetResult or TrySetException decides the outcome; later calls are ignored.
        /// </summary>
        protected TaskCompletionSource<IList<StringItemWithID>> TaskSource { get; } = new TaskCompletionSource<IList<StringItemWithID>>();

        public IPartRequestDataProvider DataProvider { get; }
        public IList<string> AttachmentIds { get; }

        public Task<IList<StringItemWithID>> AsyncTask => TaskSource.Task;
    }

    public class AttachmentsDownloadManager : AttachmentsAbstractManager
    {
        // If this field is enabled, deep diagnostic messages may be traced.
        private const bool DeepDiagnosticEnabled = false;

        public AttachmentsDownloadManager(IPartRequestDataProvider dataProvider, IList<string> itemIds)
            : base(dataProvider, itemIds)
        { }

        /// <summary>
        /// Only the first entry is used. It is split on '|' into the attachment id, which is turned
        /// into a URL, and the local path. An empty list, or an entry without '|', throws inside
        /// the try and fails the task.
        /// </summary>
        protected override async Task OnStart()
        {
            Logger.DebugIf(DeepDiagnosticEnabled, "Download attachment task started!");

            ProgressMessage = VaultExplorer.Common.Wpf.Properties.Resources.Text_PleaseWait;

            try
            {
                var downloadItemInfos = AttachmentIds.First().Split('|');
                var localFilePath = downloadItemInfos[1];
                var sourceFileUriStr = DataProvider.GetDownloadAttachmentURL(downloadItemInfos[0]);
                var uiUpdateCounter = 0;
                Exception downloadException = null;

                using (var webClient = new WebClient())
                {
                    webClient.DownloadProgressChanged += (o, args) =>
                    {
                        // This event is raised very often; update the UI once per 500 events.
                        if (uiUpdateCounter++ % 500 == 0)
                        {
                            // For example, 1500 of 4000 bytes gives 37.5, which is rounded up to
                            // 38.
                            ProgressValue = (int) Math.Ceiling(args.BytesReceived * 100f /
                                                               args.TotalBytesToReceive);
                        }

                        // Cancellation is noticed only when a progress event arrives.
                        if (CancellationToken.IsCancellationRequested)
                        {
                            webClient.CancelAsync();
                        }
                    };

                    webClient.DownloadFileCompleted += (o, args) =>
                    {
                        // Errors are recorded only for downloads that were not cancelled. If the
                        // awaited download itself throws, the outer catch fails the task instead.
                        if (!args.Cancelled && args.Error != null)
                        {
                            downloadException = args.Error;

                            Logger.DebugIf(DeepDiagnosticEnabled,
                                "Unexpected error occured on download attachment: " + downloadException?.Message);
                        }
                    };

                    await webClient.DownloadFileTaskAsync(new Uri(sourceFileUriStr), localFilePath);

                    Logger.DebugIf(DeepDiagnosticEnabled,
                        "Download attachment file task finished. (local file:" + localFilePath + ")");
                }

                if (downloadException == null)
                {
                    // A successful download completes with a null list; the file is already at the
                    // local path.
                    TaskSource.TrySetResult(null);
                }
                else
                {
                    TaskSource.TrySetException(downloadException);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);

                TaskSource.TrySetException(ex);
            }
        }
    }

    public class AttachmentsFromSuppliersUploadManager : AttachmentsUploadManager
    {
        // If this field is enabled, deep diagnostic messages may be traced.
        private const bool DeepDiagnosticEnabled = false;

        /// <summary>
        /// Filled by MEF composition; it is used only to warn about files that failed.
        /// </summary>
        [Import]
        private IUserInteractionService userInteractionService;

        public AttachmentsFromSuppliersUploadManager(IPartRequestDataProvider dataProvider, IList<string> fileNames)
            : base(dataProvider, fileNames)
        {
        }

        /// <summary>
        /// Files are processed in sequence: each download and upload is awaited before the next
        /// file starts.
        /// </summary>
        protected override async Task OnStart()
        {
            Logger.DebugIf(DeepDiagnosticEnabled, "-----------------------------------------");
            Logger.DebugIf(DeepDiagnosticEnabled, "(" + Environment.CurrentManagedThreadId + "): Download/Upload attachments from suppliers started!");

            var resultItems = new List<StringItemWithID>();
            // Captured so that every nested download manager reports through the same UI
            // dispatcher.
            var uiDispatcher = UiDispatcher;

            ProgressMaxValue = 100;
            var inaccessibleFiles = new ConcurrentBag<string>();

            try
            {
                // Declared outside the loop, but each continuation receives its own value through
                // the tuple state.
                string localFilePath = null;

                for (int fileNum = 0; fileNum < AttachmentIds.Count; ++fileNum)
                {
                    var attachmentId = AttachmentIds[fileNum];
                    // Each id must be an absolute URI. A path ending in "/docs/spec.pdf" gives
                    // "spec.pdf", so two URLs with the same file name share one temp file.
                    var uriWithEncodedName = new Uri(attachmentId);
                    var fileName = Path.GetFileName(uriWithEncodedName.LocalPath);

                    // Each file is downloaded to a local temporary location first and uploaded from there.
                    localFilePath = Path.Combine(Path.GetTempPath(), fileName);

                    // Builds the "absoluteUri|localPath" entry that the download manager splits.
                    var downloadItems = new[] { uriWithEncodedName.AbsoluteUri + "|" + localFilePath };

                    Logger.DebugIf(DeepDiagnosticEnabled, $"({Environment.CurrentManagedThreadId}): Download/Upload attachments from suppliers: #{fileNum} -> '{downloadItems[0]}' ....");

                    var downloadManager = new AttachmentsDownloadManagerEx(DataProvider, downloadItems, uiDispatcher);
                    // Progress is forwarded until the upload for this file has finished, then
                    // unsubscribed.
                    downloadManager.PropertyChanged += OnDownloadManagerPropertyChanged;

                    // The upload runs only if the download ran to completion. Otherwise the
                    // continuation is cancelled, awaiting the unwrapped task throws, and the outer
                    // catch fails the whole task, skipping the remaining files. State: Item1 is
                    // the file index, Item2 the URL, Item3 the local path and Item4 the failure
                    // bag.
                    var resultItem = await downloadManager.DownloadFileAsync()
                        .ContinueWith(async (Task t, object s) =>
                            {
                                Logger.DebugIf(DeepDiagnosticEnabled,
                                    $"({Environment.CurrentManagedThreadId}): Download/Upload attachments from suppliers: #{fileNum} -> '{downloadItems[0]}' download finished.");

                                var taskState = (Tuple<int, string, string, ConcurrentBag<string>>)s;

                                try
                                {
                                    return await UploadFileAsync(taskState.Item1, taskState.Item3);
                                }
                                catch (OperationCanceledException oce)
                                {
                                    Logger.Debug(oce);
                                    // Cancellation is rethrown so that it stops the loop instead
                                    // of being counted as a failed file.
                                    throw;
                                }
                                catch (Exception ex)
                                {
                                    Logger.Debug(ex);
                                    Logger.Debug("Failed 'download prepared attachment' task (url: " + taskState.Item2 + ") with error:" + ex.Message);

                                    // Other upload failures record the URL and return null, so the
                                    // loop moves on to the next file.
                                    taskState?.Item4.Add(taskState?.Item2);
                                    return null;
                                }
                            },
                            Tuple.Create(fileNum, attachmentId, localFilePath, inaccessibleFiles),
                            TaskContinuationOptions.OnlyOnRanToCompletion)
                        .Unwrap()
                        .ConfigureAwait(false);

                    downloadManager.PropertyChanged -= OnDownloadManagerPropertyChanged;

                    Logger.DebugIf(DeepDiagnosticEnabled,
                        $"({Environment.CurrentManagedThreadId}): Download/Upload attachments from suppliers: #{fileNum} -> '{downloadItems[0]}' upload finished.");

                    // Failed files add a null entry, so the list keeps one entry per attempted
                    // file.
                    resultItems.Add(resultItem);
                }

                // Trace items which downloading was failed.
                if (inaccessibleFiles.Any())
                {
                    var inaccessibleFilesStr = string.Join(Environment.NewLine, inaccessibleFiles);

                    Logger.DebugIf(DeepDiagnosticEnabled,
                        "Download prepared attachments task finished with error for files: " + inaccessibleFilesStr);

                    if (resultItems.Any())
                    {
                        // The task completes with the partial results before the warning listing
                        // the failed URLs is shown.
                        TaskSource.TrySetResult(resultItems);

                        userInteractionService.ShowWarningMessage(
                            Resources.ErrorMsg_FilesWasNotDownloaded,
                            inaccessibleFilesStr);
                    }
                    else
                    {
                        TaskSource.TrySetException(new InvalidOperationException(
                            string.Format(Resources.ErrorMsg_FilesWasNotDownloaded, inaccessibleFilesStr)));
                    }
                }
                else
                {
                    // Assing result data (including local paths) as result of task.
                    if (resultItems.Any())
                    {
                        Logger.DebugIf(DeepDiagnosticEnabled, "Upload attachments task successfully finished!");
                    }

                    // An empty AttachmentIds list completes the task with an empty list.
                    TaskSource.TrySetResult(resultItems);
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);

                TaskSource.TrySetException(ex);
            }
        }

        /// <summary>
        /// Copies the nested manager's progress, maximum and message onto this manager, so anything
        /// bound to it shows the current file's download. A forwarded maximum replaces the 100 set
        /// at the start.
        /// </summary>
        private void OnDownloadManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var attchDownloadMngr = (AttachmentsAbstractManager)sender;

            switch (e.PropertyName)
            {
                case nameof(AttachmentsDownloadManager.ProgressValue):

                    ProgressValue = attchDownloadMngr.ProgressValue;
                    break;

                case nameof(AttachmentsDownloadManager.ProgressMaxValue):
                    ProgressMaxValue = attchDownloadMngr.ProgressMaxValue;
                    break;

                case nameof(AttachmentsDownloadManager.ProgressMessage):

                    ProgressMessage = attchDownloadMngr.ProgressMessage;
                    break;
            }
        }

        /// <summary>
        /// Runs OnStart directly on the supplied dispatcher and then awaits AsyncTask. Because
        /// OnStart stores every error in TaskSource, the await rethrows it to the caller.
        /// </summary>
        private class AttachmentsDownloadManagerEx : AttachmentsDownloadManager
        {
            public AttachmentsDownloadManagerEx(IPartRequestDataProvider dataProvider, IList<string> itemIds, Dispatcher uiDispatcher)
                : base(dataProvider, itemIds)
            {
                UiDispatcher = uiDispatcher;
            }

            public async Task DownloadFileAsync()
            {
                await OnStart();
                // OnStart has already completed TaskSource before returning, so this await only
                // yields the stored outcome or rethrows its exception.
                await AsyncTask;
            }
        }
    }
}
