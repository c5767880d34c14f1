/*
 * Checks a web service for a newer add-in version, downloads its installer in the background while
 * a progress dialog is shown, then asks the user whether to run it. AddinHasUpdates must return
 * true before DownloadNewVersion, because only it stores the download link. DownloadNewVersion
 * stores the target folder, app name and window handle, then starts a BackgroundWorker. The worker
 * starts an asynchronous WebClient download. That download's progress and completion handlers
 * update the dialog, prompt the user, launch the installer, invoke the exit callback and raise
 * OnDownloadComple, all through shared instance fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Diagnostics;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.UI;
using SelsaRix.UI.Properties;

namespace SelsaRix.Importer
{
    public class AddinUpdater 
    {
        /// <summary>
        /// Raised only by SetState, and each time with the same State instance, so subscribers see
        /// its current values rather than a snapshot.
        /// </summary>
        public event Action<State<AddinUpdateStateType>> ProgressChanged;

        /// <summary>
        /// Raised once a download ends, both after a failure or cancellation and after the user has
        /// answered the install prompt.
        /// </summary>
        public event Action OnDownloadComple;

        public State<AddinUpdateStateType> State { get; private set; } = new State<AddinUpdateStateType>();

        /// <summary>
        /// When non-null, the prompt uses the message variant that mentions exiting, and the
        /// callback runs right after the installer is started.
        /// </summary>
        private Action _onExitCadTool;

        /// <summary>
        /// Cast to WindowWrapper to own the install prompt; stays 0 unless the caller passes a
        /// handle.
        /// </summary>
        private int _mainWindowHandle;
        private string _apiUrl;
        /// <summary>
        /// Set only by AddinHasUpdates when a newer version exists; the download is skipped while
        /// it is empty.
        /// </summary>
        private string _updateUrl;
        private string _sourceProduct;
        private string _appName;
        /// <summary>
        /// Holds the target folder from DownloadNewVersion until the worker replaces it with the
        /// full installer path.
        /// </summary>
        private string _filePath;
        private string _installerName;
        private string _addinUpdateMessage;

        /// <summary>
        /// Highest percentage shown so far, used to drop repeated or lower progress reports.
        /// </summary>
        private int _progressPercentage;

        BackgroundWorker _worker;

        /// <summary>
        /// Static, so one lock is shared by every instance and serializes dialog updates with
        /// completion handling.
        /// </summary>
        private static readonly object _locker = new object();

        /// <summary>
        /// The installer file name is sourceProduct followed by installerName, e.g. "Cad" gives
        /// "Cad_SelsaRixExtractor_AddIn.msi"; a null or empty addinUpdateMessage falls back to the
        /// resource text in the progress dialog.
        /// </summary>
        public AddinUpdater(string apiUrl, string sourceProduct, Action onExitCadTool = null, string installerName = "_SelsaRixExtractor_AddIn.msi", string addinUpdateMessage = null)
        {
            _apiUrl = apiUrl;
            _sourceProduct = sourceProduct;
            _onExitCadTool = onExitCadTool;
            _installerName = installerName;
            _addinUpdateMessage = addinUpdateMessage;
        }

        /// <summary>
        /// Returns true only when the server version is strictly newer, and sets State to match.
        /// Any failure, including an unparsable version string, sets State to Failed and is
        /// rethrown, so callers must catch it.
        /// </summary>
        public bool AddinHasUpdates(Version currentVersion)
        {
            try
            {
                var api = new SelsaRixWebService("autoupdate", "autoupdate", _apiUrl);

                var pluginInfo = api.GetPluginInfo(_sourceProduct);
                if (pluginInfo == null)
                {
                    SetState(AddinUpdateStateType.NoUpdates, 0, string.Empty);
                    return false;
                }

                var updateVersion = new Version(pluginInfo.Version);
                // E.g. current 2.1.0 against server "2.0.5" gives CompareTo 1, and an equal
                // version gives 0; both report NoUpdates.
                if (currentVersion.CompareTo(updateVersion) >= 0)
                {
                    SetState(AddinUpdateStateType.NoUpdates, 0, string.Empty);
                    return false;
                }

                _updateUrl = pluginInfo.DownloadLink;

                SetState(AddinUpdateStateType.HasUpdates, 0, string.Empty);
                return true;

            }
            catch (Exception ex)
            {
                Log.Error("AddinHasUpdates. AddinHasUpdates. Error while version retrieve: '{0}'", ex.Message);
                SetState(AddinUpdateStateType.Failed, 0, ex.Message);
                throw ex;
            }
        }

        /// <summary>
        /// Runs the same query as AddinHasUpdates without touching State or the stored link;
        /// exceptions reach the caller.
        /// </summary>
        public Tuple<string,string> GetPluginInfo()
        {
            var api = new SelsaRixWebService("autoupdate", "autoupdate", _apiUrl);

            var pluginInfo = api.GetPluginInfo(_sourceProduct);

            if (pluginInfo == null)
            {
                return null;
            }

            return new Tuple<string, string>(pluginInfo.Version, pluginInfo.DownloadLink);

        }

        /// <summary>
        /// Runs on the worker thread. The inner catch closes the dialog and restores the cursor,
        /// then rethrows to the outer catch, which shows the error message with the app name.
        /// </summary>
        private void downloadNewVersionAsync(object sender, DoWorkEventArgs args)
        {
            try
            {
                Log.Info("AddinUpdated. DownloadNewVersion. _updateUrl: '{0}'", _updateUrl);
                Log.Info("AddinUpdated. DownloadNewVersion. filePath: '{0}'", _filePath);

                if (string.IsNullOrEmpty(_updateUrl) || string.IsNullOrEmpty(_filePath))
                {
                    Log.Warn("AddinUpdated. DownloadNewVersion. FilePath empty");
                    return;
                }

                try
                {
                    var fileName = $"{_sourceProduct}{_installerName}";
                    // The combined path is written back to _filePath, which the completion handler
                    // later reads to launch the installer.
                    _filePath = Path.Combine(_filePath, fileName);

                    // Sets the protocol process-wide, so it applies to every later
                    // ServicePointManager-based connection as well.
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                    Log.Info("AddinUpdated. DownloadNewVersion. start update");

                    using (var wc = new WebClient())
                    {
                        // Reset before the handlers are attached so a previous run's value cannot
                        // suppress the early progress updates.
                        _progressPercentage = 0;
                        wc.DownloadProgressChanged += OnDownloadProgressChanged;
                        wc.DownloadFileCompleted += OnDownloadFileCompleted;

                        // DownloadFileAsync returns at once, so the log line after it runs before
                        // the file arrives; the remaining work happens in the two handlers.
                        wc.DownloadFileAsync(
                            // Param1 = Link of file
                            new System.Uri(_updateUrl),
                            // Param2 = Path to save
                            _filePath
                        );
                    }

                    Log.Info("AddinUpdated. DownloadNewVersion. Run installer");
                }
                catch (Exception ex)
                {
                    Log.Error("AddinUpdated. DownloadNewVersion. Error while update: '{0}'", ex.Message);
                    UIHelper.CloseProgressDialog();

                    UIHelper.SetMouseDefaultCursor();

                    throw ex;
                }

            }
            catch (Exception ex)
            {
                Log.Error("AddinUpdated. DownloadNewVersion. Error while update: '{0}'", ex.Message);
                UIHelper.ShowMessage(string.Format(Resources.addinUpdateErrorMessage, _appName), ConfigurationStore.Enums.EMessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Runs under the shared lock so it cannot interleave with a progress update.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            lock (_locker)
            {
                UIHelper.CloseProgressDialog();

                // On failure or cancellation the user sees the error and the event is still
                // raised, but no installer is started.
                if (e.Cancelled || e.Error != null)
                {
                    Log.Error("AddinUpdated. DownloadNewVersion. Error while update: '{0}'", e.Error != null ? e.Error.Message : "cancelled");
                    UIHelper.SetMouseDefaultCursor();
                    UIHelper.ShowMessage(string.Format(Resources.addinUpdateErrorMessage, _appName), EMessageBoxIcon.Error);
                    OnDownloadComple?.Invoke();
                    return;
                }

                // An empty path throws out of the handler, so OnDownloadComple is not raised in
                // that case.
                if (string.IsNullOrEmpty(_filePath))
                {
                    throw new ApplicationException("Update file is missed.");
                }

                Log.Info("_addinUpdater. Installer downloaded");

                var updateMessage = _onExitCadTool != null ? Resources.msg_AddInUpdate : Resources.msg_AddInUpdateWithoutExit;
                var msg = string.Format(updateMessage, _appName);

                // The return value is the user's answer, and it decides whether the installer is
                // launched.
                var shouldUpdate = UIHelper.ShowMessageOnTop((WindowWrapper)_mainWindowHandle, msg, "Updater status", ConfigurationStore.Enums.EMessageBoxIcon.Information);

                UIHelper.SetMouseDefaultCursor();

                if (shouldUpdate)
                {
                    // The installer is started before the exit callback, so it is already running
                    // when the host is asked to close.
                    RunAddinUpdate(_filePath);
                    _onExitCadTool?.Invoke();
                }

                OnDownloadComple?.Invoke();
            }
        }

        /// <summary>
        /// E.g. reports of 10, 10, 9 and 25 refresh the dialog only at 10 and 25.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (_progressPercentage < e.ProgressPercentage)
            {
                _progressPercentage = e.ProgressPercentage;

                lock (_locker)
                {
                    Log.Debug("AddinUpdated. DownloadNewVersion. update in progress: '{0}'", e.ProgressPercentage);
                    UIHelper.UpdateProgressDialog(string.IsNullOrEmpty(_addinUpdateMessage) ? Resources.addinUpdateMessage : _addinUpdateMessage, e.ProgressPercentage);
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor and progress dialog on the calling thread, then returns at once
        /// while the worker runs; _updateUrl must already be set by AddinHasUpdates.
        /// </summary>
        public void DownloadNewVersion(string filePath, string appName, int mainWindowHandle = 0)
        {
            _filePath = filePath;
            _appName = appName;
            _mainWindowHandle = mainWindowHandle;

            UIHelper.SetMouseWaitCursor();
            UIHelper.ShowProgressDialog(true);

            // A new worker is created on every call and replaces any earlier reference.
            _worker = new BackgroundWorker();
            _worker.DoWork += downloadNewVersionAsync;

            _worker.RunWorkerAsync();
        }

        /// <summary>
        /// Hands the path to Process.Start, which opens a .msi through its shell association; an
        /// empty path is only logged.
        /// </summary>
        public void RunAddinUpdate(string path)
        {
            Log.Debug("AddinUpdated. RunAddinUpdate. path: '{0}'", path);

            if (string.IsNullOrEmpty(path))
            {
                Log.Debug("AddinUpdated. RunAddinUpdate. Path is empty");
                return;
            }

            Process.Start(path);
        }

        /// <summary>
        /// Overwrites the shared State in place before notifying subscribers.
        /// </summary>
        private void SetState(AddinUpdateStateType type, int progres, string message)
        {
            State.Type = type;
            State.Message = message;
            State.Progress = progres;

            ProgressChanged?.Invoke(State);
        }
    }
}
