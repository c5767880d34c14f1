/*
 * Runs the base importer's BOM import behind a modal progress dialog and reports failures, results
 * and warnings through message boxes. The constructor hooks handlers onto the base class's state,
 * serialization, import and before-import events. DoImportInternal creates a fresh cancellation
 * source and progress dialog for each run. When the dialog is shown it captures the UI
 * synchronization context and starts the base import on the dialog's background worker. State
 * changes raised on that worker are posted back through the captured context to update the dialog
 * or open the error and success dialogs. The check overrides keep the base result, but on failure
 * they cancel the import and show an error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.Serializer;
using SelsaRix.UI;

namespace SelsaRix.Importer
{
    /// <summary>
    /// Import BOM to SelsaRix
    /// </summary>
    public class UIImporter : Importer, IDisposable
    {
        /// <summary>
        /// Window handle that owns the dialogs. Zero means it has not been resolved yet;
        /// ParentWindow fills it in on first use.
        /// </summary>
        private IntPtr _parentWindow;

        /// <summary>
        /// Created anew by each DoImportInternal call and null before the first one, so the check
        /// methods fall back to ParentWindow as the dialog owner.
        /// </summary>
        private ProgressDialog _progressWindow;
        /// <summary>
        /// Set only inside DoImportInternal; until then CancelImport and Dispose skip it.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        private EventHandler _onSuccessDialogShown;
        private bool closeEndDialogOnMouseClick;

        /// <summary>
        /// Resolves the owner lazily. A zero handle is replaced once by the current process window
        /// handle and cached, then cast to WindowWrapper.
        /// </summary>
        private WindowWrapper ParentWindow
        {
            get
            {
                if (IntPtr.Zero == _parentWindow)
                {
                    _parentWindow = Utils.GetCurrentProcessWindowHandle();
                }

                return (WindowWrapper)_parentWindow;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hwnd">Handle of parent window</param>
        /// <param name="configuration">Configuration for import parts</param>
        /// <param name="serializerContext">Exporter-specific settings for BOM serialization</param>
        /// <param name="extractorHandler">Callback for extract all raw informations about item</param>
        /// <param name="onSuccessDialogShown">Event occured on shown dialog by success of export</param>
        /// <param name="closeEndDialogOnMouseClick">close the end dialog on mouse click on it</param>
        public UIImporter(IntPtr hwnd, ConfigurationModel configuration, SerializerContext serializerContext, EntityExtractorDelegat extractorHandler, EventHandler onSuccessDialogShown = null, bool closeEndDialogOnMouseClick = false)
            : base(configuration, serializerContext, extractorHandler)
        {
            // May be IntPtr.Zero; ParentWindow resolves it on first access.
            _parentWindow = hwnd;
            _onSuccessDialogShown = onSuccessDialogShown;
            this.closeEndDialogOnMouseClick = closeEndDialogOnMouseClick;

            OnStateChanged += StateChanged;
            OnBOMSerialized += BOMSerialized;
            OnBOMImported += BOMImported;
			// CheckServiceUser's bool result is handed to the base class through OnBeforeImport.
			OnBeforeImport += CheckServiceUser;
		}

		/// <summary>
		/// Takes the handle as a long and uses defaults: no success callback, and the end dialog
		/// does not close on click.
		/// </summary>
		public UIImporter(long hwnd, ConfigurationModel configuration, SerializerContext serializerContext, EntityExtractorDelegat extractorHandler)
            : this(new IntPtr(hwnd), configuration, serializerContext, extractorHandler)
        {
        }

        public UIImporter(long hwnd, ConfigurationModel configuration, SerializerContext serializerContext, EntityExtractorDelegat extractorHandler, BomOrderProviderDelegate orderExtractor)
            : this(new IntPtr(hwnd), configuration, serializerContext, extractorHandler)
        {
            // Assigned after the chained constructor has run, so it sets the base class's order
            // extractor on a fully built instance.
            _bomOrderExtractorHandler = orderExtractor;
        }

        /// <summary>
        /// Frees up resources occupied by window for showing progress
        /// </summary>
        public void Dispose()
        {
            // Both objects are created only during an import, hence the null-conditional calls.
            _progressWindow?.Dispose();
            _cancellationTokenSource?.Dispose();
        }

        /// <summary>
        /// Cancels import task
        /// </summary>
        public void CancelImport()
        {
            // Before any import has started there is no source, so nothing is cancelled and no
            // state change is raised.
            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
                // Reports Canceled through StateChanged, which falls to its default branch and
                // shows "Canceling" in the progress dialog.
                ChangeState("Canceling", StateType.Canceled);
            }
        }

        protected override void ThrowIfCancellationRequested()
        {
            base.ThrowIfCancellationRequested();
        }

        protected override bool CheckConfiguration()
        {
            var checkResult = base.CheckConfiguration();
            if (!checkResult)
            {
                CancelImport();
                // Cancels first, then shows the error owned by the progress dialog when one
                // exists, otherwise by the parent window.
                UIHelper.ShowConfigurationError(_progressWindow == null ? ParentWindow : _progressWindow, SelsaRix.UI.Properties.Resources.msg_AuthTitle, SelsaRix.UI.Properties.Resources.msg_AuthDetailsNotFulfilled, Configuration);
            }
            return checkResult;
        }

        protected override bool CheckConnection()
        {
            var checkResult = base.CheckConnection();
            if (!checkResult)
            {
                CancelImport();
                UIHelper.ShowConfigurationError(_progressWindow == null ? ParentWindow : _progressWindow, SelsaRix.UI.Properties.Resources.msg_AuthTitle, SelsaRix.UI.Properties.Resources.msg_AuthDetailsWrong, Configuration);
            }
            return checkResult;
        }

        /// <summary>
        /// Same check as CheckConnectionByAuth, but it passes the caller's handler on to the error
        /// dialog.
        /// </summary>
        public bool CheckConnByAuth(EventHandler handler)
        {
            var checkResult = base.CheckConnectionByAuth();

            if (!checkResult)
            {
                CancelImport();
                UIHelper.ShowConfigurationError(_progressWindow == null ? ParentWindow : _progressWindow, SelsaRix.UI.Properties.Resources.msg_AuthTitle, SelsaRix.UI.Properties.Resources.msg_AuthDetailsWrong, Configuration, handler);
            }

            return checkResult;
        }

        public override bool CheckAccess()
        {
            var checkResult = base.CheckAccess();

            if (!checkResult)
            {
                CancelImport();
                // The access warning is shown without an owner window, unlike the configuration
                // errors.
                UIHelper.ShowWarningMessage(SelsaRix.UI.Properties.Resources.msg_AccessError, SelsaRix.UI.Properties.Resources.msg_AccessTitle, false);
            }

            return checkResult;
        }

        public override bool CheckConnectionByAuth()
        {
            var checkResult = base.CheckConnectionByAuth();

            if (!checkResult)
            {
                CancelImport();
                UIHelper.ShowConfigurationError(_progressWindow == null ? ParentWindow : _progressWindow, SelsaRix.UI.Properties.Resources.msg_AuthTitle, SelsaRix.UI.Properties.Resources.msg_AuthDetailsWrong, Configuration);
            }

            return checkResult;
        }

        protected override bool DoImportInternal()
        {
            // The token is published to the base class so that its ThrowIfCancellationRequested
            // checks see cancellations from the dialog or from CancelImport.
            _cancellationTokenSource = new CancellationTokenSource();
            CancellationToken = _cancellationTokenSource.Token;

            _progressWindow = new ProgressDialog();           

            // The dialog starts at 0 of 100 with only the Cancel button available.
            _progressWindow.SetMaxProgressQuantity(100);
            _progressWindow.SetCaptionText("Initialization");
            _progressWindow.SetCurrentProgressValue(0);
            _progressWindow.ShowCancelButton();

            // Captured by the DoWork lambda and read only after ShowDialog returns. The dialog
            // closes only from RunWorkerCompleted, after DoWork has finished, so the flag is final
            // by then.
            bool importFailed = false;

            _progressWindow.BackgroundWorker.DoWork += (s, e) =>
            {
                try
                {
                    // Runs off the UI thread. Cancellation ends the work quietly and other
                    // exceptions are logged and mark the import failed; RunWorkerCompleted still
                    // closes the dialog.
                    base.DoImportInternal();
                }
                catch (OperationCanceledException)
                {
                    Log.Debug($"Import has been canceled");
                }
                catch (Exception ex)
                {
                    Log.Warn($"Failed to import document: {ex}");
                    importFailed = true;
                }
            };

            // Closing the dialog here is what ends the blocking ShowDialog call below.
            _progressWindow.BackgroundWorker.RunWorkerCompleted += (s, e) =>
            {
                _progressWindow.Close();
            };

            // The worker starts only once the dialog is visible, so SynchronizationContext.Current
            // is the UI thread's context that StateChanged posts to.
            _progressWindow.Shown += (s, e) =>
            {
                SynchronizationContext = SynchronizationContext.Current;
                _progressWindow.BackgroundWorker.RunWorkerAsync();
            };

            // The state change is reported before the token is signalled. The base import then
            // throws OperationCanceledException at its next check, and DoWork catches it.
            _progressWindow.Canceled += (s, e) =>
            {
                ChangeState("Canceling", StateType.Canceled);
                _cancellationTokenSource.Cancel();
            };

            
            // Blocks the caller until the worker completes and the dialog is closed.
            _progressWindow.ShowDialog(ParentWindow);

            // A cancelled import leaves importFailed false, so this returns true. Only other
            // exceptions make it return false.
            return !importFailed;
        }

        /// <summary>
        /// Runs on the UI thread through the captured context, because StateChanged is raised from
        /// the worker thread.
        /// </summary>
        private void UpdateProgressDialog(string captionLabel, int value)
        {
            _progressWindow.SetCaptionText(captionLabel);
            _progressWindow.SetCurrentProgressValue(value);
        }

        /// <summary>
        /// Every branch posts to the captured context instead of touching the dialog directly.
        /// Failed shows only the error dialog. Success first sets the final caption and progress,
        /// then opens the success dialog.
        /// </summary>
        private void StateChanged(State<StateType> state)
        {
            switch (state.Type)
            {
                case StateType.Failed:
                    {
                        SynchronizationContext.ExecuteAsync(ShowErrorDialog, state.Message);
                        break;
                    }
                case StateType.Pending:
                    {
                        SynchronizationContext.ExecuteAsync(UpdateProgressDialog, state.Message, state.Progress);
                        break;
                    }
                case StateType.Success:
                    {
                        SynchronizationContext.ExecuteAsync(UpdateProgressDialog, state.Message, state.Progress);
                        SynchronizationContext.ExecuteAsync(ShowSuccessDialog, state.Message);
                        break;
                    }
                default:
                    SynchronizationContext.ExecuteAsync(UpdateProgressDialog, state.Message, state.Progress);
                    break;
            }
        }

        /// <summary>
        /// A null or empty JSON string means no parts were serialized. The user is warned and the
        /// token is cancelled, so the base import stops at its next cancellation check.
        /// </summary>
        private void BOMSerialized(String json)
        {
            if(String.IsNullOrEmpty(json))
            {
                string message = "The model does not appear to have any parts available. SelsaRix requires at least one part to create a BOM.\n\n\n\nNote that SelsaRix ignores suppressed parts. Please check that you have at least one unsuppressed part.";

                UIHelper.ShowMessage(ParentWindow, message, "No parts found", EMessageBoxIcon.Warning, Log.GetLogFilePath(), null, null, false);
                CancelImport();
            }
        }

        private void BOMImported(SelsaRixDocument bomDocument)
        {
            // Version 0 means a new document: a document named "Frame" at version 0 yields "Frame
            // created successfully", and at version 3 "Frame updated successfully".
            var resultStatus = bomDocument.DocumentUpdatedVersion == 0 ? "created" : "updated";

            var message = string.Format("{0} {1} successfully", bomDocument.Name, resultStatus);

            var viewerUrl = Utils.PrepareBOMDocumentLink(Utils.GetAppUrlByApiUrl(_configuration.UrlApi), bomDocument.Id, _configuration.BOMtype);

            Utils.RunMonitorBalloonTip(message, viewerUrl);
        }

        private void ShowErrorDialog(string msg)
        {
            var messageParams = Log.GetLogFilePath();

            UIHelper.ShowMessage(ParentWindow, msg, "Application Error", EMessageBoxIcon.Error, messageParams);
        }

        private void ShowSuccessDialog(string msg)
        {
            // The label is chosen from the first imported document only: "ItemsDocument" gives
            // "Catalog: ", and any other type gives "Part Number: ".
            var bomLinkLabel = !string.Equals(ImportedDocuments.FirstOrDefault().DocumentType, "ItemsDocument") ? "Part Number: " : "Catalog: ";

            // A null link list becomes an empty one. Each (name, url) pair gains the label as a
            // third item.
            var viewParams = (GenerationImportedBoMExtLinks(ImportedDocuments) ?? new List<Tuple<string, string>>()).Select(s => new Tuple<string, string, string>(s.Item1, s.Item2, bomLinkLabel)).ToList();

            // Adds a name row with no link after the document links.
            viewParams.Add(new Tuple<string, string, string>(ImportedDocumentsName, string.Empty, "Name: "));

            // Any warning, error or fatal log entry switches to the warning variant, which also
            // attaches the log file path to the link list.
            if (Log.WarnMessageCount + Log.ErrorMessageCount + Log.FatalMessageCount != 0)
            {
                viewParams = Log.GetLogFilePath(viewParams);
                var message = $"{msg}, but there are errors during export. Click the links below to open your documents:";
                UIHelper.ShowMessage(ParentWindow, message, "Export completed with warning", EMessageBoxIcon.Warning, viewParams, null, _onSuccessDialogShown, closeEndDialogOnMouseClick);
            }
            else
            {
                var message = $"{msg}! Click the links below to open your documents:";
                UIHelper.ShowMessage(ParentWindow, message, "Export completed", EMessageBoxIcon.Information, viewParams, null, _onSuccessDialogShown, closeEndDialogOnMouseClick);
            }
        }

        /// <summary>
        /// Returns null when the configuration, the API URL, the document list or the derived app
        /// URL is missing. Otherwise it returns one (name, link) pair per document, in input order.
        /// </summary>
        private List<Tuple<string, string>> GenerationImportedBoMExtLinks(List<SelsaRixDocument> bomDocuments)
        {
            if (_configuration == null || string.IsNullOrEmpty(_configuration.UrlApi) || bomDocuments == null)
            {
                return null;
            }

            string appUrl = Utils.GetAppUrlByApiUrl(_configuration.UrlApi);
            if (string.IsNullOrEmpty(appUrl))
            {
                return null;
            }

            var links = new List<Tuple<string, string>>();
            foreach (var bom in bomDocuments)
            {
                var link = Utils.PrepareBOMDocumentLink(appUrl, bom.Id, _configuration.BOMtype);
                links.Add(new Tuple<string, string>(bom.Name, link));
            }

            return links;
        }
		
		/// <summary>
		/// Returning true lets the import go ahead. It returns early with true when the cloud is
		/// not Google Drive, when no SaveConfig callback exists, when the uploader service name
		/// cannot be found, or when the names match.
		/// </summary>
		private bool CheckServiceUser()
        {
            if (_configuration.CloudType != ECloudType.GoogleDrive)
            {
                Log.Info($"Importer.CheckServiceUser(). User selected CloudType different from GoogleDrive.");
                return true;
            }

            if (SaveConfig == null)
            {
                Log.Info($"Importer.CheckServiceUser(). Callback for saving configuration is not defined");
                return true;
            }

            string serviceUserName = SelsaRix.Importer.Helpers.Utils.GetSelsaRixUploaderServiceName();

            if (string.IsNullOrEmpty(serviceUserName))
            {
                Log.Info($"Importer.CheckServiceUser(). SelsaRixBackgroundUploader service has not been started");
                return true;
            }

            string improtConfigServiceUserName = _configuration.ServiceUserName;

            // Names that differ only in letter case count as the same account.
            if (string.Equals(serviceUserName, improtConfigServiceUserName, StringComparison.InvariantCultureIgnoreCase))
            {
                Log.Info($"Importer.CheckServiceUser(). SelsaRixBackgroundUploader service name is equal to the name stored in the configuration, user name {serviceUserName}");
                return true;
            }

            try
            {
                // Until backward compatibility needs to be kept assign actual service user to improtConfigServiceUserName
                if (string.IsNullOrEmpty(improtConfigServiceUserName) || improtConfigServiceUserName.Equals("LocalSystem"))
                {
                    Log.Info($"Importer.CheckServiceUser(). Cached user name is empty or default, assigning actual user name to cached user name {serviceUserName}");
                    _configuration.ServiceUserName = serviceUserName;
                    SaveConfig?.Invoke(_configuration);
                    return true;
                }

                // Only here can the method return false, when the user declines the account-change
                // dialog. Confirming stores and saves the new service user name.
                if (!UIHelper.ShowYesNoDialog(_parentWindow, string.Format(SelsaRix.UI.Properties.Resources.msg_UploaderAccountChanged, improtConfigServiceUserName),
                        "[SelsaRix] - Warning", "&OK", "&Cancel", SelsaRix.UI.Properties.Resources.tooltip_UploaderAccountChanged, null, true))
                {
                    Log.Info($"Importer.CheckServiceUser(). User has cancelled BOM export");
                    return false;
                }

                _configuration.ServiceUserName = serviceUserName;
                SaveConfig?.Invoke(_configuration);
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the save is logged and swallowed, and the
                // method still returns true below.
                Log.Error($"Importer.CheckServiceUser(). exception was thrown with message {ex.Message}.");
            }

            return true;
        }
    }
}
