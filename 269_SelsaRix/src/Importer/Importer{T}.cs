/*
 * Runs one export of a bill of materials to the SelsaRix web service. It reloads configuration and
 * logging, turns the configuration model into a JSON document through whichever serializer
 * delegate was supplied, and posts it. It then optionally uploads files and thumbnails for each
 * created document and shows links to the new documents. Import is the only entry point, and it
 * calls Init, which fills the configuration store that every other method reads. Failures are
 * logged together with system information; with the UI shown they become dialogs and Import
 * returns false, otherwise they are rethrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using SelsaRix.ConfigurationStore.Enums;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.ConfigurationStore;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.GarmeTia.Models.SelsaRixGraph;
using SelsaRix.UI;
using SelsaRix.UI.Properties;

namespace SelsaRix.Importer
{
    /// <summary>
    /// T is the configuration model that is loaded by the store and handed to the serializer
    /// delegates.
    /// </summary>
    public class Importer<T> where T : ConfigurationModel, new()
    {
        /// <summary>
        /// Returns the JSON document for the model; a null or empty result makes Import fail with
        /// an ArgumentException.
        /// </summary>
        public delegate string DocumentSerializer(T configurationModel);

        /// <summary>
        /// Besides the JSON, yields thumbnails by name; PushJSONToSelsaRix sends the same set to
        /// every created document.
        /// </summary>
        public delegate string DocumentThubnailSerializer(
            T configurationModel,
            out IDictionary<string, byte[]> thumbnails);

        /// <summary>
        /// Called once per created document, with the document's id first and its name second.
        /// </summary>
        public delegate void FilesUploader(string bomDocumentId, string bomDocumentName);

        /// <summary>
        /// When it returns non-empty text, that text replaces the success message and is shown with
        /// a warning icon; it is invoked twice per message.
        /// </summary>
        public Func<string> CustomMsgProvider { get; set; } = null;

        private ConfigurationStore<T> _configurationStore;

        protected DocumentSerializer DocumentSerializerHandler { get; set; }

        protected DocumentThubnailSerializer DocumentThubnailSerializerHandler { get; set; }

        public FilesUploader FilesUploaderHandler { get; set; }

        /// <summary>
        /// Decides both whether dialogs appear and whether Import swallows exceptions (shown) or
        /// rethrows them (hidden).
        /// </summary>
        public bool IsUIShown { get; set; }

        /// <summary>
        /// Pairs of (name, id) from the last Import; reset to null at its start and left null when
        /// the push fails or creates nothing.
        /// </summary>
        public List<Tuple<string, string>> ImportedIds { get; private set; }

        /// <summary>
        /// Sent with the import request; only subclasses can set it.
        /// </summary>
        public string ImportRequestQueryParams { get; protected set; }

        /// <summary>
        /// Leaves both serializer handlers null, so a subclass must set one or every Import fails
        /// with "Bill of Materials can not be extracted".
        /// </summary>
        protected Importer(bool showUI)
        {
            IsUIShown = showUI;
            FilesUploaderHandler = null;
        }

        public Importer(DocumentSerializer serealizerHandler)
            : this(serealizerHandler, false)
        {
        }

        public Importer(DocumentSerializer serealizerHandler, bool showUI)
            : this(showUI)
        {
            DocumentSerializerHandler = serealizerHandler;
        }

        public Importer(DocumentThubnailSerializer serealizerHandler, bool showUI)
            : this(showUI)
        {
            DocumentThubnailSerializerHandler = serealizerHandler;
        }

        /// <summary>
        /// Runs at the start of every Import, so configuration and the log are re-initialised for
        /// each export.
        /// </summary>
        private void Init()
        {
            _configurationStore = LoadConfigurationStore();
            _configurationStore.GetConfiguration();

            Log.Init(_configurationStore.ConfigurationFolder, _configurationStore.LogLevel);
        }

        /// <summary>
        /// Virtual so that a subclass can supply its own store.
        /// </summary>
        protected virtual ConfigurationStore<T> LoadConfigurationStore()
        {
            return new ConfigurationStore<T>();
        }

        /// <summary>
        /// Builds one line of build, process, OS and culture details for the log. Any failure is
        /// swallowed and leaves only the text gathered so far.
        /// </summary>
        private string getSystemInfo()
        {
            var sBd = new StringBuilder();
            try
            {
                var buildVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
                sBd.AppendFormat("Build version:'{0}'. ", buildVersion);

                var currentProcess = System.Diagnostics.Process.GetCurrentProcess();
                sBd.AppendFormat("Process name:'{0}'. Process title:'{1}'. ",
                    currentProcess.ProcessName,
                    currentProcess.MainWindowTitle);

                var os = Environment.OSVersion;
                sBd.AppendFormat("Platform (OS):'{0}'. Version:'{1}'. ", os.Platform, os.VersionString, os.Version);

                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                sBd.AppendFormat("Culture name:'{0}'. Culture display name:'{1}' cultureISO:'{2}'.",
                    culture.EnglishName,
                    culture.DisplayName,
                    culture.TwoLetterISOLanguageName);
            }
            catch
            {

            }

            return sBd.ToString();
        }

        public bool Import()
        {
            Init();
            // Becomes true only when the server created at least one document, even if warnings
            // were logged along the way.
            var isExport = false;
            ImportedIds = null;

            var systemInfo = getSystemInfo();
            Log.Debug("ValvoNor. Import(). Start. {0}", systemInfo);

            if (IsUIShown)
            {
                UIHelper.ShowProgressDialog();
                UIHelper.SetMouseDefaultCursor();
            }

            var bomDocument = string.Empty;
            try
            {
                // Missing authorization details raise APIUnauthorizedException, which the handler
                // below turns into a configuration dialog.
                if (!ConfigurationHelper.CheckConfiguration(_configurationStore.Configuration))
                {
                    throw new APIUnauthorizedException(Resources.msg_AuthDetailsNotFulfilled);
                }

                UIHelper.UpdateProgressDialog("Preparing to export...", 30);
                UIHelper.UpdateProgressDialog("Preparing to export...", 40);
                UIHelper.UpdateProgressDialog("Export...", 50);

                IDictionary<string, byte[]> thumbnails = null;
                // The thumbnail serializer takes precedence over the plain one when both are set.
                if (DocumentThubnailSerializerHandler != null)
                {
                    Log.Trace("ValvoNor. Import(). DocumentThubnailSerializerHandler()");
                    bomDocument = DocumentThubnailSerializerHandler(_configurationStore.Configuration, out thumbnails);
                }
                else if (DocumentSerializerHandler != null)
                {
                    Log.Trace("ValvoNor. Import(). DocumentSerializerHandler()");
                    bomDocument = DocumentSerializerHandler(_configurationStore.Configuration);
                }

                // Also catches the case where neither handler is set, since bomDocument is then
                // still empty.
                if (string.IsNullOrEmpty(bomDocument))
                {
                    throw new ArgumentException("Bill of Materials can not be extracted");
                }

                Log.Debug(string.Format("ValvoNor. Import(). DocumentSerializerHandler(). Serialized json: {0}", bomDocument));

                UIHelper.UpdateProgressDialog("Export...", 80);

                Log.Debug("ValvoNor. Import(). PushJSONToSelsaRix()");

                ImportedIds = PushJSONToSelsaRix(bomDocument, thumbnails);

                if (IsUIShown)
                {
                    UIHelper.UpdateProgressDialog("Send BOM...", 80);

                    // Without an uploader the dialog is finished and closed here; otherwise it
                    // stays open for the upload steps.
                    if (FilesUploaderHandler == null)
                    {
                        UIHelper.UpdateProgressDialog("Send BOM...", 99);
                        UIHelper.UpdateProgressDialog("Send BOM...", 100);
                        UIHelper.CloseProgressDialog();
                    }
                }  

                if (FilesUploaderHandler != null)
                {
                    if (IsUIShown)
                    {
                        UIHelper.UpdateProgressDialog("Upload files...", 90);
                    }

                    // ImportedIds is null when the server created nothing, and then no upload is
                    // attempted.
                    if (ImportedIds != null)
                    {
                        foreach (var item in ImportedIds)
                        {
                            // Item2 is the document id and Item1 its name, matching the uploader's
                            // parameter order.
                            FilesUploaderHandler(item.Item2, item.Item1);
                        }
                    }

                    if (IsUIShown)
                    {
                        UIHelper.UpdateProgressDialog("Upload files...", 99);
                        UIHelper.UpdateProgressDialog("Upload files...", 100);
                        UIHelper.CloseProgressDialog();
                    }
                }

                if (ImportedIds != null && 0 < ImportedIds.Count)
                {
                    Log.Debug("ValvoNor. Import(). GenerationImportedBoMExtLinks()");

                    var links = GenerationImportedBoMExtLinks(ImportedIds);
                    // Any warning, error or fatal message counted by Log switches the result to a
                    // warning, and the links are replaced by what Log.GetLogFilePath returns for
                    // them.
                    if ((Log.WarnMessageCount + Log.ErrorMessageCount + Log.FatalMessageCount) != 0)
                    {
                        links = Log.GetLogFilePath(links);
                        Log.Debug("ValvoNor. Import(). BOM was exported, but there are errors during export");

                        if (IsUIShown)
                        {
                            UIHelper.ShowMessage("BOM was exported, but there are errors during export. Click the links below to open your BOMs:", "Export of Bill of Materials", EMessageBoxIcon.Warning, links);
                        }
                    }
                    else
                    {
                        Log.Debug("ValvoNor. Import(). BOM was exported successfully");

                        if (IsUIShown)
                        {
                            if (!string.IsNullOrEmpty(CustomMsgProvider?.Invoke()))
                            {
                                UIHelper.ShowMessage(CustomMsgProvider(), "Export of Bill of Materials", EMessageBoxIcon.Warning, links);
                            }
                            else
                            {
                                UIHelper.ShowMessage("BOM was exported successfully! Click the links below to open your BOMs:", "Export of Bill of Materials", EMessageBoxIcon.Information, links);
                            }
                        }
                    }

                    // Reached for both the warning and the success path, so a partly faulty export
                    // still counts as exported.
                    isExport = true;
                }
            }
            catch (APIUnauthorizedException ex)
            {
                Log.Warn("SystemInfo:{0}", systemInfo);
                Log.Warn("bomDocument:'{0}'", bomDocument);
                Log.Error(ex, "BOM export failed with API Unauthorized Exception.");

                if (!IsUIShown)
                {
                    // Without a UI the exception goes back to the caller; the finally block still
                    // closes the dialog.
                    throw;
                }

                UIHelper.ShowConfigurationError(Resources.msg_AuthTitle,
                    ex.Message,
                    _configurationStore.Configuration);
            }
            catch (APIException ex)
            {
                Log.Warn("SystemInfo:{0}", systemInfo);
                Log.Warn("bomDocument:'{0}'", bomDocument);
                Log.Error(ex, "BOM export failed with API Exception.");
                if (!IsUIShown)
                {
                    throw;
                }

                UIHelper.ShowMessage("Command was rejected by server with message:\n'" + ex.Message + "'", EMessageBoxIcon.Error);
            }
            catch (WebException webEx)
            {
                Log.Warn("SystemInfo:{0}", systemInfo);
                Log.Warn("bomDocument:'{0}'", bomDocument);
                Log.Error(webEx, "BOM export failed with Web Exception.");

                if (!IsUIShown)
                {
                    throw;
                }

                UIHelper.ShowErrorMessage(webEx.Message, "Web Error", Log.GetLogFilePath(), false);
            }
            catch (Exception e)
            {
                Log.Warn("SystemInfo:{0}", systemInfo);
                Log.Warn("bomDocument:'{0}'", bomDocument);
                Log.Error(e, "BOM export failed with application Exception");

                if (!IsUIShown)
                {
                    throw;
                }

                UIHelper.ShowErrorMessage(e.Message, "Application Error", Log.GetLogFilePath(), false);
            }
            finally
            {
                // Runs on every path, so the dialog is closed even when an earlier branch already
                // closed it.
                UIHelper.CloseProgressDialog();
            }

            Log.Trace("ValvoNor. Import(). Finish");

            return isExport;
        }

        /// <summary>
        /// Builds (name, link) pairs for the created documents, or returns null when configuration,
        /// API URL or app URL is missing. For example, id "42" with a multi-level BOM type gives
        /// "{appUrl}/#/spreadsheet/bom/42?multipleMode=true". Any other type leaves the query
        /// empty, so the link ends in "?".
        /// </summary>
        private List<Tuple<string, string>> GenerationImportedBoMExtLinks(List<Tuple<string, string>> IDs)
        {
            if (_configurationStore.Configuration == null ||
                string.IsNullOrEmpty(_configurationStore.ApiUrl) ||
                IDs == null)
            {
                return null;
            }

            var appUrl = Utils.GetAppUrlByApiUrl(_configurationStore.ApiUrl);
            if (string.IsNullOrEmpty(appUrl))
                return null;

            var multiMod = _configurationStore.BOMtype == EBOMType.MultiLevelBOM ? "multipleMode=true" : string.Empty;

            var links = new List<Tuple<string, string>>();
            foreach (var item in IDs)
            {
                links.Add(new Tuple<string, string>(item.Item1, string.Format("{0}/#/spreadsheet/bom/{1}?{2}", appUrl, item.Item2, multiMod)));
            }

            return links;
        }

        /// <summary>
        /// Logs in, posts the JSON with the request query parameters, and maps each created
        /// document to (Name, Id). It returns null when nothing was created. Errors are logged here
        /// and rethrown, so Import logs them a second time.
        /// </summary>
        private List<Tuple<string, string>> PushJSONToSelsaRix(string json, IDictionary<string, byte[]> thumbnails)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }

            List<Tuple<string, string>> resultIds = null;
            try
            {
                Log.Debug(
                    string.Format("ValvoNor. Import(). PushJSONToSelsaRix(). Start"));

                var selsaRix = new SelsaRixWebService(_configurationStore.UserLogin,
                                                    _configurationStore.UserPassword,
                                                    _configurationStore.ApiUrl);
                // A token is requested before any import call, so authorization failures happen
                // before the document is sent.
                selsaRix.GetToken(true);

                var documentCreationResult = selsaRix.ImportBOM(json, ImportRequestQueryParams);
                Log.Debug(
                    string.Format("ValvoNor. Import(). PushJSONToSelsaRix(). JSON was send"));

                if (documentCreationResult != null && 0 < documentCreationResult.Count)
                {
                    resultIds = documentCreationResult
                        .Select(x => new Tuple<string, string>(x.Name, x.Id))
                        .ToList();

                    // The whole thumbnail set is sent once for each created document, not split
                    // among them.
                    if (thumbnails != null && thumbnails.Count() != 0)
                    {
                        //1. For every created bom import thumbs

                        foreach ( var importItem in documentCreationResult )
                        {
                            Log.Debug(
                                string.Format(
                                    "ValvoNor. Import(). PushJSONToSelsaRix(). Start sending thumbnails. bomId:'{0}'. bomName:'{1}'",
                                    importItem.Id, importItem.Name));

                            selsaRix.ImportBOMThumbnails(importItem.Id, thumbnails);

                            Log.Debug(
                                string.Format(
                                    "ValvoNor. Import(). PushJSONToSelsaRix(). Finish sending thumbnails. bomId:'{0}'. bomName:'{1}'",
                                    importItem.Id, importItem.Name));
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex, string.Format("ValvoNor. Import(). PushJSONToSelsaRix(). Error"));
                throw;
            }

            Log.Debug(
                string.Format("ValvoNor. Import(). PushJSONToSelsaRix(). Finish"));

            return resultIds;
        }

    }
}
