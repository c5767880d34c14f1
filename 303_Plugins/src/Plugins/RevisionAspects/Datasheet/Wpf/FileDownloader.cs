/*
 * Downloads one URL into a target file while acting as a please-wait view model, and hands the
 * final local path to callers through AsyncTask. OnStart reports percent progress and cancels the
 * web client when cancellation is requested. After the download it renames the file inside the
 * target's folder: first after the last segment of the client's LocalFilePath, then, overriding
 * that, after the Content-Disposition filename. The task completes with that path, or faults with
 * the download, rename or completion-handler error.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Wpf.ViewModels;
using Resources = Plugins.RevisionAspects.Datasheet.Wpf.Properties.Resources;

namespace Plugins.RevisionAspects.Datasheet.Wpf
{
    internal class FileDownloader : PleaseWaitViewModel
    {
        /// <summary>
        /// Constant true, so every DebugIf call in OnStart logs.
        /// </summary>
        const bool DeepDiagnosticEnabled = true;
        private readonly Uri sourceFileUri;
        private readonly FileInfo targetFile;
        /// <summary>
        /// Only its first outcome counts, since both result and error are set with TrySet calls.
        /// </summary>
        private readonly TaskCompletionSource<string> taskSource = new TaskCompletionSource<string>();

        public FileDownloader(Uri sourceFileUri, FileInfo targetFile)
        {
            this.sourceFileUri = sourceFileUri;
            this.targetFile = targetFile;
        }

        public Task<string> AsyncTask => taskSource.Task;

        protected override async Task OnStart()
        {
            Logger.DebugIf(DeepDiagnosticEnabled, "Download file task started!");
            ProgressMessage = string.Format(Resources.Message_DownloadingUrl, sourceFileUri.AbsoluteUri);

            string localFilePath = null;
            string fileResponseHeaders = null;

            try
            {
                Exception downloadException = null;
                string resultFileName = targetFile.FullName;
                string tempFolder = targetFile.Directory.FullName;

                using (WebClientWithResponseURL webClient = new WebClientWithResponseURL())
                {
                    webClient.DownloadProgressChanged += (object o, DownloadProgressChangedEventArgs args) =>
                    {
                        // Example: 512 of 2048 bytes gives 25; 1 of 3 gives 33.33, and
                        // Math.Ceiling rounds that up to 34.
                        ProgressValue = (int)Math.Ceiling((double)(args.BytesReceived * 100.0f / args.TotalBytesToReceive));

                        // Cancellation is checked only when a progress event arrives.
                        if (CancellationToken.IsCancellationRequested)
                            webClient.CancelAsync();
                    };

                    webClient.DownloadFileCompleted += (object o, AsyncCompletedEventArgs args) =>
                    {
                        // Records an error only for a download that was not cancelled; it later
                        // faults the task even though the rename steps still run.
                        if (!args.Cancelled && args.Error != null)
                        {
                            downloadException = args.Error;
                            Logger.DebugIf(DeepDiagnosticEnabled, $"Unexpected error occured on download attachment: {downloadException?.Message}");
                        }
                    };

                    await webClient.DownloadFileTaskAsync(sourceFileUri, resultFileName);

                    Logger.DebugIf(DeepDiagnosticEnabled, $"Download attachment file task finished. (local file:{targetFile.FullName})");

                    // Read while the client is still alive; a missing header becomes an empty
                    // string, which skips the header step.
                    fileResponseHeaders = webClient.ResponseHeaders["Content-Disposition"] ?? string.Empty;
                    localFilePath = webClient.LocalFilePath.LocalPath;

                }

                // Example: target C:\Temp\tmp1.tmp with a LocalPath ending in spec.pdf gives
                // C:\Temp\spec.pdf.
                if (!string.IsNullOrEmpty(localFilePath))
                {
                    string fileNameNative = Path.GetFileName(localFilePath);
                    if (!string.IsNullOrEmpty(fileNameNative))
                        resultFileName = Path.Combine(tempFolder, fileNameNative);
                }

                if (!string.IsNullOrEmpty(fileResponseHeaders))
                {
                    int index = fileResponseHeaders.LastIndexOf("filename=", StringComparison.OrdinalIgnoreCase);
                    if (index >= 0)
                    {
                        // Takes the value after the last "filename=" up to its closing quote or the
                        // next parameter, strips quotes, and keeps only the final path segment.
                        string fileNameWeb = fileResponseHeaders.Substring(index + "filename=".Length).TrimStart();
                        // Example: attachment; filename="spec sheet.pdf"; size=10 cuts at the
                        // closing quote to "spec sheet.pdf, and the quote removal leaves spec
                        // sheet.pdf. An unquoted filename=spec.pdf; x cuts at the semicolon.
                        int end = fileNameWeb.StartsWith("\"") ? fileNameWeb.IndexOf('"', 1) : fileNameWeb.IndexOf(';');
                        if (end >= 0)
                            fileNameWeb = fileNameWeb.Substring(0, end).Trim();
                        fileNameWeb = Path.GetFileName(fileNameWeb.Replace("\"", ""));
                        // Empty, "." and ".." are rejected so the result stays a file name inside
                        // tempFolder.
                        if (!string.IsNullOrEmpty(fileNameWeb) && fileNameWeb != "." && fileNameWeb != "..")
                            resultFileName = Path.Combine(tempFolder, fileNameWeb);
                    }
                }

                // Renames only when the name differs ignoring case. An existing file at the
                // destination is deleted first because File.Move does not overwrite.
                if (!string.IsNullOrEmpty(resultFileName) && !string.Equals(targetFile.FullName, resultFileName, StringComparison.OrdinalIgnoreCase))
                {
                    if (File.Exists(resultFileName))
                        File.Delete(resultFileName);
                    File.Move(targetFile.FullName, resultFileName);
                }

                if (downloadException == null)
                    taskSource.TrySetResult(resultFileName);
                else
                    taskSource.TrySetException(downloadException);
            }
            catch (Exception ex)
            {
                Logger.Debug(ex);
                // Any exception from the download await or the file moves faults the task, so
                // awaiting callers see it.
                taskSource.TrySetException(ex);
            }
        }
    }
}
