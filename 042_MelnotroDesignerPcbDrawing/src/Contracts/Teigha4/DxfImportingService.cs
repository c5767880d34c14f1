/*
 * Imports a DXF file into a drawing document as a MEF-exported service. The file must exist and
 * open for reading. A DxfReader then parses it, and settings come either from fixed defaults in
 * silent mode or from a dialog. A modal progress form runs the translation into native items. Each
 * item is then added to the document's first page by an add-item command, and all these commands
 * share one multi-command transaction. Failures show a message box unless silent and end the
 * import without changes. The Teigha runtime services object is created in the constructor and
 * released in Dispose, so it lives exactly as long as the service.
 */
using System;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Windows;
using Melnotro.Controls.Wpf;
using Melnotro.Designer.PcbDrawing.Teigha4;

namespace Melnotro.Designer.PcbDrawing.Contracts.Teigha4
{
    [Export(typeof(IDxfImportingService))]
    partial class DxfImportingService : IDxfImportingService, IDisposable
    {
        [Import]
        private ICommandsService commandsService;

        [Import]
        private IComponentCompositionService componentCompositionService;

        [Import]
        private IUiService uiService;

        [Import]
        private IMeasurementUnitsService measurementUnitsService;

        public void Dispose()
        {
            // The null-conditional means Dispose does nothing when the runtime services object is
            // null.
            runtimeServices?.Dispose();
        }

        public DxfImportingService()
        {
            runtimeServices = new Teigha.Runtime.Services(); 
        }

        public void ImportFromFile(string dxfFileName, DrawingDocument document, bool silent)
        {
            DxfReader reader = new DxfReader();
            // The reader's own imports are filled from the composition container before it is used
            // to read anything.
            componentCompositionService.SatisfyImportsOnce(reader);

            if(!File.Exists(dxfFileName))
            {
                ShowError("File '" + dxfFileName + "' does not exist.", silent);
                return;
            }

            // This runs only after the existence check, so a missing file gets its own message
            // instead of being reported as locked.
            if(FileIsLocked(dxfFileName))
            {
                ShowError("File '" + dxfFileName + "' is locked.", silent);
                return;
            }

            if(!reader.ReadDocument(dxfFileName))
            {
                ShowError("Unable to load '" + dxfFileName + "' - data is invalid.", silent);
                return;
            }

            // A false result means the user cancelled the settings dialog; the import then ends
            // quietly, with no error shown.
            if(GetImportSettings(reader.GetDatabaseSettings(), silent, out DxfImportSettings importSettings))
            {
                UiProgressData progressData = new UiProgressData();
                System.Collections.Generic.IEnumerable<DrawingDocumentItem> nativeObjects = null;
                // The translation runs inside the progress form's work delegate, and nativeObjects
                // is assigned there. It is read only after the modal ShowDialog call returns.
                ProgressForm progress = new ProgressForm("Importing DXF Document", progressData, () =>
                {
                    uiService.ReportProgress(progressData, "Opening DXF document...", 0, 0);
                    nativeObjects = reader.ReadAndTranslateToNativeObjects(document, importSettings, progressData);
                }, componentCompositionService);
                progress.ShowDialog(); 

                // Every imported item is placed on the first page; FirstOrDefault gives null when
                // the document has no pages.
                DrawingDocumentPage page = document.Pages.FirstOrDefault();

                // The adds are grouped into one transaction. The finally block commits it even if
                // an Execute call throws partway through the loop.
                commandsService.BeginMultiCommandTransaction();
                try
                {
                    foreach(DrawingDocumentItem item in nativeObjects)
                    {
                        // The command's Document comes from the item itself, not from the document
                        // parameter.
                        AddOrRemoveDocumentItemCommand command = new AddOrRemoveDocumentItemCommand
                        {
                            Document = item.Document,
                            Add = true,
                            Item = item,
                            Page = page,
                        };

                        commandsService.Execute(command);
                    }
                }
                finally
                {
                    commandsService.CommitMultiCommandTransaction(false);
                }
            }
        }

        private bool GetImportSettings(DxfDatabaseSettings dxfDatabaseSettings, bool silent, out DxfImportSettings importSettings)
        {
            if(silent)
            {
                // Silent defaults use a 0.1 mm line width, the "Txt" font family, and one drawing
                // unit per millimeter, all converted to points.
                importSettings = new DxfImportSettings { DefaultLineWidth = measurementUnitsService.MmsToPoints(0.1), FontFamily = "Txt", PointsPerUnit = measurementUnitsService.MmsToPoints(1) };
                return true;
            }

            return AskImportSettings(dxfDatabaseSettings, out importSettings);
        }

        private bool AskImportSettings(DxfDatabaseSettings dxfDatabaseSettings, out DxfImportSettings importSettings)
        {
            AskDxfImportSettingsUI dialog = new AskDxfImportSettingsUI(dxfDatabaseSettings, componentCompositionService, new DialogMeasurementUnitConversionsProvider(componentCompositionService));

            if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                importSettings = dialog.DxfImportSettings;
                return true;
            }

            // Settings are null on cancel; callers must check the return value before using them.
            importSettings = null;
            return false;
        }

        /// <summary>
        /// Any exception from opening the file for reading counts as locked, whether the cause is a
        /// sharing conflict, permissions or another IO error.
        /// </summary>
        private bool FileIsLocked(string fileName)
        {
            try
            {
                using(FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                }
                return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// In silent mode the message is dropped, so the caller's early return is the only effect.
        /// </summary>
        private void ShowError(string message, bool silent)
        {
            if(!silent)
            {
                Melnotro.Controls.Wpf.MessageBox.Show(message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }
    }
}
