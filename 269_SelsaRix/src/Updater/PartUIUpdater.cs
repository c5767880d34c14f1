/*
 * Updates the properties of one part from a BOM document the user picks in a modal view, with a
 * progress dialog and result messages. The constructor hooks BeforeUpdate and StateChanged onto
 * the base updater's events. BeforeUpdate stores the chosen document and asks the user to confirm,
 * or cancels. DoUpdate then shows the progress dialog and runs the base update on that dialog's
 * background worker. GetPropertiesToBeUpdated turns the stored document into property lists keyed
 * by part number and keeps only the entry for this part. StateChanged reports progress from the
 * base updater and opens the error or success message on the dialog's thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Interop;

using SelsaRix.ConfigurationStore.Models;
using SelsaRix.Converter;
using SelsaRix.Converter.Exceptions;
using SelsaRix.Importer.Managers;
using SelsaRix.Importer.Model;
using SelsaRix.InternalLogger;
using SelsaRix.GarmeTia;
using SelsaRix.GarmeTia.Models.SelsaRixDocument;
using SelsaRix.Updater;
using SelsaRix.UI;
using SelsaRix.UI.UIForms;
using SelsaRix.UI.Views;
using SelsaRix.Utils;

namespace SelsaRix.Updater
{
    public class PartUIUpdater : Updater
    {
        /// <summary>
        /// Set by BeforeUpdate from the view. It stays null when the view returns no document, and
        /// DoUpdate then does nothing.
        /// </summary>
        private SelsaRixDocument _inventoryDocument;
        /// <summary>
        /// Created by InitProgressDialog inside DoUpdate. The error and success dialogs call Invoke
        /// on it, so they need it to exist first.
        /// </summary>
        private ProgressDialog _progressWindow;
        private readonly IntPtr _parentWindow;
        private readonly string _partNumber;
        private readonly string _fileName;

        public string PartNumber => _partNumber;

        public PartUIUpdater(Int64 hwnd, string sourceProduct, ConfigurationModel cfg, string partNumber, string fileName) : base(sourceProduct, cfg)
        {
            OnBeforeUpdate += BeforeUpdate;
            OnStateChanged += StateChanged;
            _partNumber = partNumber;
            _fileName = fileName;
            // The numeric window handle is kept as an IntPtr so it can be wrapped as the owner of
            // the dialogs shown here.
            _parentWindow = new IntPtr(hwnd);
        }

        private void InitProgressDialog()
        {
            _progressWindow = new ProgressDialog();
            _progressWindow.SetCaptionText("Initialization");
            _progressWindow.ShowCancelButton();
            // Cancel from the dialog first publishes a Canceled state and then asks the base
            // updater to stop.
            _progressWindow.Canceled += (s, e) =>
                                           {
                                               ChangeState("Canceling", StateType.Canceled);
                                               this.Cancel();
                                           };
            // The dialog closes itself once the worker running the base update has finished,
            // whether that update succeeded or not.
            _progressWindow.BackgroundWorker.RunWorkerCompleted += (s, e) =>
                                                   {
                                                       _progressWindow.Close();
                                                   };

            // Wrapping the handle makes the host window own the modeless dialog, so it stays in
            // front of that window.
            _progressWindow.Show(new WindowWrapper(_parentWindow));
            _progressWindow.Refresh();
            _progressWindow.BringToFront();
        }

        private void UpdateProgressDialog(string captionLabel, int value)
        {
            // The caption is passed as the progress user state. The null checks make reports that
            // arrive before the dialog exists do nothing.
            _progressWindow?.BackgroundWorker?.ReportProgress(value, captionLabel);
        }

        private void ShowErrorDialog(State<StateType> state)
        {
            // Invoke runs the close and the message on the dialog's UI thread. State changes
            // raised during base.DoUpdate can come from the worker thread.
            _progressWindow.Invoke(new Action(() =>
                                             {
                                                 _progressWindow.Close();
                                                 UIHelper.ShowErrorMessage(state.Message, "Application Error",
                                                                      Log.GetLogFilePath(null, false), false);
                                             }));
        }

        private void ShowSuccessDialog(State<StateType>  state )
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
                // Every other state, including Canceled, only moves the progress bar and caption.
                default:
                    {
                        UpdateProgressDialog(state.Message, state.Progress);
                        break;
                    }
            }
        }

        private void BeforeUpdate(Updater updater, string modelSourceId)
        {
            // The modal view lets the user pick the document for this part. Closing it without one
            // leaves the field null, so the method returns without cancelling and DoUpdate later
            // skips the work.
            var view = new UpdatePropertiesView(_partNumber, _fileName, BomApi, bb);
            view.ShowDialog();
            _inventoryDocument = view.SelsaRixDocument;
            if (_inventoryDocument == null) return;

            // When no updatable properties are found for the part, the user is told and the run is
            // cancelled before anything is written.
            var propertyCanBeUpdated = GetPropertiesWhichCanBeUpdated(_partNumber); 
            if (propertyCanBeUpdated.status == false)
            {
                UIHelper.ShowMessage(
                    "Unable to find properties to be updated, it is likely that the item you want to update has been created outside the SolidWorks",
                    EMessageBoxIcon.MBICON_INFORMATION, null, null);
                updater.Cancel();
                return;
            }

            // The properties to be written are listed one per line under the heading of the
            // confirmation dialog. Any answer other than Ok cancels the run.
            var propertiesText = string.Join("\n", propertyCanBeUpdated.properties);
        
            var sb = new StringBuilder();
            sb.AppendLine("The following properties will be updated and/or created in this SolidWorks file.");
            sb.AppendLine();
            sb.Append(propertiesText);

            if (!UIHelper.ShowYesNoDialog((WindowWrapper)null, sb.ToString(), "[SelsaRix]", "&Ok", "&Cancel", "", null, true))
            {
                updater.Cancel();
            }
        }

        protected override Dictionary<string, List<BOMProperty>> GetPropertiesToBeUpdated(string modelSourceId)
        {
            // Entries are keyed by the value of each row's "Part Number" property.
            var elementPropertyList = new Dictionary<string, List<BOMProperty>>();

            // Get inventory
            ResolveElementListCollection(elementPropertyList, _inventoryDocument);

            // Extract properties
            var filteredElement = elementPropertyList.Where(e => e.Key.Equals(_partNumber, StringComparison.InvariantCultureIgnoreCase)).ToDictionary(x => x.Key, y => y.Value);

            return filteredElement;
        }

        protected override void DoUpdate(string modelSourceId)
        {
            // No document means the user closed the view, so no dialog is shown and the base
            // update is not run.
            if (_inventoryDocument == null) return;

            // The dialog has to exist before DoWork is attached, because the BackgroundWorker
            // belongs to it. base.DoUpdate then runs off the UI thread while the dialog stays
            // responsive.
            InitProgressDialog();
            _progressWindow.BackgroundWorker.DoWork +=
                (s, e) => { base.DoUpdate(modelSourceId); };
            _progressWindow.BackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Fills elementList with one property list per BOM row that maps to a geometric element
        /// and has a part number. Each check that fails logs a message and skips that row or
        /// column, or the whole document, without throwing.
        /// </summary>
        private void ResolveElementListCollection(Dictionary<string, List<BOMProperty>> elementList, SelsaRixDocument bomDocument)
        {
            if (elementList == null) throw new ArgumentNullException("elementList is not initialized");

            if (bomDocument == null)
            {
                Log.Warn("Updater.ParseDOMDocument(). Incorrect BOM.");
                return;
            }

            // Skip empty bom
            if (bomDocument.Data == null || bomDocument.Data.Count == 0)
            {
                Log.Debug("Updater.ParseDOMDocument(). BOMDocument is empty");
                return;
            }

            string bomId = bomDocument.Id;
            string bomName = bomDocument.Name;

            var bomProperties = bomDocument.Columns;
            if (bomProperties == null || bomProperties.Count == 0)
            {
                Log.Warn("Updater.ParseDOMDocument(). BOM properties is not defined. bomName:'{0}'. bomId:'{1}'",
                    bomName, bomId);
                return;
            }

            // Prepare geometric elements. Filtering using type
            var geometricalElements = bomDocument?.ReferenceData?.Where(rd => rd.Value?.GeometricalPartNumbers != null)
                .ToDictionary(rd => rd.Key, rd => rd.Value.GeometricalPartNumbers);
            if (geometricalElements == null || geometricalElements.Count == 0)
            {
                Log.Warn("Updater.ParseDOMDocument(). Geometric elements is not defined. bomName:'{0}'. bomId:'{1}'",
                    bomName, bomId);
                return;
            }

            // Now process all rows.
            foreach (var elementData in bomDocument.Data)
            {
                var rowId = elementData.Key;
                if (rowId == null)
                {
                    Log.Warn("Updater.ParseDOMDocument(). RowId is null. bomName '{0}' bomId: '{1}'", bomName, bomId);
                    continue;
                }

                GeometricalPartNumbers geometricalElement;
                // Rows are matched to geometric elements by row id. Rows without such a reference
                // are left out.
                if (!geometricalElements.TryGetValue(rowId, out geometricalElement))
                {
                    Log.Debug(
                        "Updater.ParseDOMDocument(). Skip non geometric item. rowId:'{2}'. bomName:'{0}'. bomId:'{1}'.",
                        bomName, bomId, rowId);
                    continue;
                }

                string elementSourceId = geometricalElement.SourceId;
                if (elementSourceId == null)
                {
                    Log.Warn("Updater.ParseDOMDocument(). elementSourceId is null. bomName '{0}' bomId: '{1}', rowId: '{2}'", bomName, bomId, rowId);
                    continue;
                }

                // prepare property list
                var propertyList = new Dictionary<string, BOMProperty>();
                Log.Debug("Updater.ParseDOMDocument(). Start parsing row:'{3}'. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'. type:'{4}'", bomName, bomId, rowId, elementSourceId, geometricalElement.Type);

                foreach (var property in elementData.Value)
                {
                    var colId = property.Key;
                    var value = property.Value;

                    if (colId == null)
                    {
                        Log.Warn("Updater.ParseDOMDocument(). ColId is null. bomName '{0}' bomId: '{1}', elementSourceId '{2}'", bomName, bomId, elementSourceId);
                        continue;
                    }

                    Column column;
                    // A column id missing from Columns cannot be given a name or type, so that
                    // value is dropped.
                    if (!bomProperties.TryGetValue(colId, out column))
                    {
                        Log.Warn("Updater.ParseDOMDocument(). Incorrect column id:'{3}'. value:'{4}'. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'.", bomName, bomId, rowId, colId, value);
                        continue;
                    }

                    string colName = column.Name;
                    if (colName == null)
                    {
                        Log.Warn("Updater.ParseDOMDocument(). ColName is null. bomName '{0}' bomId: '{1}', sourceId '{2}', colId '{3}'", bomName, bomId, elementSourceId, colId);
                        continue;
                    }

                    string propertyId = column.SourcePropertyId;

                    if (propertyList.ContainsKey(colName))
                    {
                        Log.Warn("Updater.ParseDOMDocument(). Skip duplicated property id:'{3}'. name:'{4}' value:'{5}'. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'.", bomName, bomId, rowId, propertyId, colName, value);
                        continue;
                    }

                    // The column's DataType decides the BOMProperty type that the base updater
                    // will work with.
                    var propertyType = GetBOMPropertyType(column?.DataType);

                    var propertyItem = new BOMProperty
                    {
                        Id = propertyId,
                        Name = colName,
                        Value = value,
                        Type = propertyType
                    };

                    propertyList.Add(colName, propertyItem);
                    Log.Debug("Updater.ParseDOMDocument(). Property added. id:'{3}'. name:'{4}' value:'{5}'. type:'{6}'. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'.", bomName, bomId, rowId, propertyId, colName, value, column.DataType);
                }

                // A row whose columns were all skipped yields no entry.
                if (propertyList.Count == 0) continue;

                // we have got the property list so we should assign the list to the element.
                var partNumber =
                    propertyList.Values.ToList().FirstOrDefault(p => string.Equals(p.Name, "Part Number", StringComparison.InvariantCultureIgnoreCase));
                // A row with no "Part Number" property, or whose part number was already added, is
                // skipped; the first row wins. Keys therefore come from the row's values, not from
                // elementSourceId.
                if (partNumber?.Value == null || elementList.ContainsKey(partNumber.Value))
                {
                    Log.Warn("Updater.ParseDOMDocument(). Skip row with missing or duplicated part number. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'.", bomName, bomId, rowId);
                    continue;
                }
                // Example: a row with "Part Number"="P-10" and "Mass"="3" becomes
                // elementList["P-10"] = [Part Number, Mass].
                elementList.Add(partNumber.Value, propertyList.Values.ToList());
                Log.Debug("Updater.ParseDOMDocument(). Property set assign to element. row:'{3}'. bomName:'{0}'. bomId:'{1}'. rowId:'{2}'. type:'{4}'", bomName, bomId, rowId, elementSourceId, geometricalElement.Type);
            }
        }
    }
}
