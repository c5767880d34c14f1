/*
 * Imports a DXF file into a drawing document as commands. ImportFromFile checks that the file
 * exists and is not locked, then reads it with a DxfReader. It takes import settings from fixed
 * defaults when silent or from a dialog otherwise, and translates the entities inside a modal
 * progress form. Each resulting item is then added to the document's first page within one
 * multi-command transaction. Any failed step ends the import with nothing added, and the cause is
 * reported only when not silent. Runtime services are created with the service and released in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Melnotro.Controls;
using Melnotro.Controls.Wpf;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    using Melnotro.Designer.PcbDrawing;
    using Teigha.Runtime;

    [Export(typeof(IDxfImportingService)),]
    internal partial class DxfImportingService : IDxfImportingService, IDisposable
    {
        /// <summary>
        /// Filled by MEF composition; null! only silences nullable warnings until then.
        /// </summary>
        [Import] private ICommandsService commandsService = null!;
        [Import] private IComponentCompositionService componentCompositionService = null!;
        [Import] private IUiService uiService = null!;
        [Import] private IMeasurementUnitsService measurementUnitsService = null!;
        
        public DxfImportingService()
        {
            runtimeServices = new();
        }

        public void Dispose()
        {
            runtimeServices.Dispose();
        }

        public void ImportFromFile(string dxfFileName, DrawingDocument document, bool silent)
        {
            using var reader = new DxfReader();
            componentCompositionService.SatisfyImportsOnce(reader);
            if (!File.Exists(dxfFileName))
            {
                ShowError($"File '{dxfFileName}' does not exist.", silent);
                return;
            }
            if (FileIsLocked(dxfFileName))
            {
                ShowError($"File '{dxfFileName}' is locked.", silent);
                return;
            }
            if (!reader.ReadDocument(dxfFileName))
            {
                ShowError($"Unable to load '{dxfFileName}' - data is invalid.", silent);
                return;
            }
            // A cancelled settings dialog returns false and ends the import without an error
            // message.
            if (!GetImportSettings(reader.GetDatabaseSettings(), silent, out var importSettings))
            {
                return;
            }
            var uiProgressData = new UiProgressData();
            // Assigned inside the progress form's lambda; the loop below reads it after ShowDialog
            // returns.
            IEnumerable<DrawingDocumentItem> nativeObjects = null!;
            new ProgressForm("Importing DXF Document", uiProgressData, () =>
            {
                uiService.ReportProgress(uiProgressData, "Opening DXF document...", 0, 0);
                nativeObjects = reader.ReadAndTranslateToNativeObjects(document, importSettings, uiProgressData);
            }, componentCompositionService).ShowDialog();
            // FirstOrDefault yields null for a document with no pages, and that null is passed as
            // each command's Page.
            var page = document.Pages.FirstOrDefault();
            // One transaction groups all added items, and the finally block commits it even when
            // an Execute throws, so items executed before the failure are included.
            commandsService.BeginMultiCommandTransaction(); 
            try
            {
                foreach (var item in nativeObjects)
                {
                    var command = new AddOrRemoveDocumentItemCommand
                    {
                        Document = item.Document,
                        Add = true,
                        Item = item,
                        Page = page
                    };
                    commandsService.Execute(command);
                }
            }
            finally
            {
                commandsService.CommitMultiCommandTransaction(false);
            }
        }

        /// <summary>
        /// When silent, the database settings are ignored and fixed defaults apply: 0.1 mm default
        /// line width, font family "Txt", and 1 mm per unit, with both lengths converted to points.
        /// </summary>
        private bool GetImportSettings(DxfDatabaseSettings dxfDatabaseSettings, bool silent, out DxfImportSettings importSettings)
        {
            if (silent)
            {
                importSettings = new DxfImportSettings();
                importSettings.DefaultLineWidth = measurementUnitsService.MmsToPoints(0.1);
                importSettings.FontFamily = "Txt";
                importSettings.PointsPerUnit = measurementUnitsService.MmsToPoints(1);
                return true;
            }
            return AskImportSettings(dxfDatabaseSettings, out importSettings);
        }

        private bool AskImportSettings(DxfDatabaseSettings dxfDatabaseSettings, out DxfImportSettings importSettings)
        {
            // OK yields the dialog's settings; any other result yields null settings and false.
            var form = new AskDxfImportSettingsUI(dxfDatabaseSettings, componentCompositionService, new DialogMeasurementUnitConversionsProvider(componentCompositionService));
            if (form.ShowDialog() == DialogResult.OK)
            {
                importSettings = form.DxfImportSettings!;
                return true;
            }
            importSettings = null!;
            return false;
        }

        private bool FileIsLocked(string fileName)
        {
            try
            {
                // FileMode.Open with read access and no sharing, so another reader or writer makes
                // it throw.
                using var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch
            {
                // Any exception while opening, such as a sharing or access error, counts as
                // locked.
                return true;
            }
        }

        private void ShowError(string message, bool silent)
        {
            // Silent mode drops the message entirely; the caller only sees that nothing was
            // imported.
            if (!silent)
            {
                Melnotro.Controls.Wpf.MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
