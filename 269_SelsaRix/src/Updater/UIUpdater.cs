/*
 * Updates properties from a BOM or catalog the user chooses in a dashboard. After a confirmation,
 * the base update runs on a progress dialog's background worker. BeforeUpdate stores the chosen
 * document, and GetRootBOMDocument gives that document to the base updater. UpdateProperty moves
 * each property write onto the dialog's UI thread. Progress and result handling match the
 * single-part updater.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Forms;

using SelsaRix.ConfigurationStore.Managers;
using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Converter;
using SelsaRix.Converter.Exceptions;
using SelsaRix.Dashboard;
using SelsaRix.Importer.Managers;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.UI;
using SelsaRix.UI.UIForms;
using SelsaRix.Utils;

namespace SelsaRix.Updater
{
    public class UIUpdater : Updater
    {
        readonly IntPtr _parentWindow;
        private readonly UIDashboard _dashboard;
        private ProgressDialog _progressWindow;
        private SelsaRixDocument _boMDocument;
        private ConfigurationModel _configuration;

        public UIUpdater(IntPtr hwnd, string sourceProduct, ConfigurationModel configuration) : base(sourceProduct, configuration)
        {
            _parentWindow = hwnd;
            // Registers the host window with UIHelper before any dialog is opened.
            UIHelper.SetParentWindow(hwnd);
            // Create dashboard
            this._configuration = configuration;
            // The dashboard is created once with the host window and used each time BeforeUpdate
            // asks for a document.
            _dashboard = new UIDashboard(_parentWindow, SourceProductName, configuration, true, null);
            OnBeforeUpdate += BeforeUpdate;
            OnStateChanged += StateChanged;
        }

        /// <summary>
        /// Lets callers pass the host handle as a number. It becomes an IntPtr before the main
        /// constructor runs.
        /// </summary>
        public UIUpdater(Int64 hwnd, string sourceProduct, ConfigurationModel configuration) :
            this(new IntPtr(hwnd), sourceProduct, configuration)
        {
        }

        private void InitProgressDialog()
        {
            _progressWindow = new ProgressDialog();
            _progressWindow.SetCaptionText("Initialization");
            _progressWindow.ShowCancelButton();
            // On cancel, a Canceled state is published before the base updater is told to stop.
            _progressWindow.Canceled += (s, e) =>
            {
                ChangeState("Canceling", StateType.Canceled);
                Cancel();
            };
            // Closing when the worker completes ends the dialog for success, failure and cancel
            // alike.
            _progressWindow.BackgroundWorker.RunWorkerCompleted += (s, e) =>
            {
                _progressWindow.Close();
            };

           _progressWindow.Show(new WindowWrapper(_parentWindow));
            _progressWindow.Refresh();
            _progressWindow.BringToFront();
        }

        private void UpdateProgressDialog(string captionLabel, int value)
        {
            // Does nothing until InitProgressDialog has run.
            _progressWindow?.BackgroundWorker?.ReportProgress(value, captionLabel);
        }

        private void ShowErrorDialog(State<StateType> state)
        {
            // The message must run on the dialog's thread, because failures can be reported from
            // the worker.
            _progressWindow.Invoke(new Action(() =>
            {
                _progressWindow.Close();
                UIHelper.ShowErrorMessage(state.Message, "Application Error",
                                                                      Log.GetLogFilePath(null, false), false);
            }));
        }

        private void ShowSuccessDialog(State<StateType> state)
        {
            _progressWindow.Invoke(new Action(() =>
            {
                // Display message with information that something bad happened
                if (Log.ErrorMessageCount + Log.FatalMessageCount > 0)
                {
                    var logFileInfo = Log.GetLogFilePath(null, true);

                    UIHelper.ShowMessage(Importer.Properties.Resources.UpdaterMsg_Warning,
                                         Importer.Properties.Resources.UpdaterMsg_DialogTitle,
                                         EMessageBoxIcon.MBICON_WARNING, logFileInfo, null, false);
                }
                else
                {
                    UIHelper.ShowMessage((WindowWrapper)_parentWindow,
                                         Importer.Properties.Resources.UpdaterMsg_Success,
                                         Importer.Properties.Resources.UpdaterMsg_DialogTitle,
                                         EMessageBoxIcon.MBICON_INFORMATION);
                }
            }));
        }

        protected void StateChanged(State<StateType> state)
        {
            switch (state.Type)
            {
                case StateType.Failed:
                {
                    ShowErrorDialog(state);
                    break;
                }
                case StateType.Success:
                {
                    UpdateProgressDialog(state.Message, state.Progress);

                    // Delay to handle refresh event on progress dialog
                    Thread.Sleep(600);
                    ShowSuccessDialog(state);
                    break;
                }
                default:
                {
                    UpdateProgressDialog(state.Message, state.Progress);
                    break;
                }
            }
        }

        protected void BeforeUpdate(Updater updater, string sourceId)
        {
            // A null result means the user chose nothing. The run is not cancelled, but DoUpdate
            // later does nothing.
            _boMDocument = _dashboard.SelectBomOrCatalog(sourceId,
                                                         Importer.Properties.Resources.UpdaterMsg_SelectMultipleBOMsToUpdateProperties, string.Empty, "Import properties", false);
            if (_boMDocument == null) return;

            // The placeholders in the confirmation text are filled with the configured template
            // and the BOM part number. This text is used only when property creation is off.
            var ss = SelsaRix.UI.Properties.Resources.btnUpdateProperties_Confirmation
                .Replace("<template_name>", _configuration.PropertyTemplate)
                .Replace("<BOM_PartNumber>", _boMDocument.BomPartNumber);

            if (_configuration.AllowPropertyCreationIfNotExist)
            {
                var propertyCanBeUpdated = GetPropertiesWhichCanBeUpdated(sourceId); 
                // A null result falls back to an empty list, so the dialog then shows only its
                // heading.
                var propertyNames = propertyCanBeUpdated?.properties ?? new List<string>();
                var propertiesText = string.Join("\n", propertyNames);

                var sb = new System.Text.StringBuilder();
                sb.AppendLine(SelsaRix.UI.Properties.Resources.btnUpdateProperties_ConfirmationEx);
                sb.AppendLine();
                sb.Append(propertiesText);

                if (!UIHelper.ShowYesNoDialog((WindowWrapper)_parentWindow, sb.ToString(), "[SelsaRix]", "&Ok", "&Cancel", "", null, true))
                {
                    updater.Cancel();
                }
            }
            else if (!UIHelper.ShowYesNoDialog((WindowWrapper)_parentWindow, ss, "[SelsaRix]", "Continue", "Cancel", "", null, true))
            {
                updater.Cancel();
            }
        }

        protected override SelsaRixDocument GetRootBOMDocument(string modelSourceId)
        {
            // Hands the document chosen in BeforeUpdate to the base updater instead of one it
            // would look up by modelSourceId.
            return _boMDocument;
        }

        protected override void DoUpdate(string modelSourceId)
        {
            if (_boMDocument == null) return;

            InitProgressDialog();

            // base.DoUpdate runs on the worker thread, which keeps the dialog free to show
            // progress and accept Cancel.
            _progressWindow.BackgroundWorker.DoWork += (s, e) => { base.DoUpdate(modelSourceId); };
            _progressWindow.BackgroundWorker.RunWorkerAsync();
        }

        protected override void UpdateProperty(string elementSourceId, BOMProperty property)
        {
            // Invoke blocks the calling thread until base.UpdateProperty has finished on the
            // dialog's UI thread. The dialog must already exist, which DoUpdate ensures.
            _progressWindow.Invoke(new Action(() => { base.UpdateProperty(elementSourceId, property); }));
        }
    }
}
