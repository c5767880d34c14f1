/*
 * Imports and exports electronics-system-design documents through a JSON importer and exporter,
 * using one lazily created shared instance of this SchDataModel subclass. Import marks the
 * document as in progress and runs the importer. For documents it then applies the post-import
 * fix-ups, records the unique id and runs sheet migration, and it marks the document completed
 * whatever the outcome. Export requires the object's owner to be a SchDocument and passes that
 * document's original name to the exporter. Both methods log the file name, object id, serializer
 * type and version on an exception, and report it as false plus an error message.
 */
using System;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EsdJsonImporter;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Migration;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Interfaces.Objects;
using NLog;
using RT_SchDataModel;

namespace Melnotro.Sch.DataModel.ImportExportElectronicsSystemDesign
{
    public class ElectronicsSystemDesignDataModel : SchDataModel
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private static ElectronicsSystemDesignDataModel dataModel;

        /// <summary>
        /// Built on first access and reused afterwards; the constructor is private, so this
        /// property is the only way to obtain an instance.
        /// </summary>
        public static ElectronicsSystemDesignDataModel Instance => dataModel ?? (dataModel = new ElectronicsSystemDesignDataModel());

        private ElectronicsSystemDesignDataModel()
        {
        }

        public override bool ImportObject(ISchDataObject obj, string fileName, TSerializerType serializerType, 
            TFileFormatVersion version, IDataModelEventHandler eventHandler, out string errorMessage)
        {
            // The finally block sets the status to completed on success and on failure alike, so a
            // failed import does not leave the document marked in progress.
            try
            {
                (obj as SchDataDocument)?.SetImportStatus(ImportStatus.eInProgress);

                // Captured before the importer runs, so RecordOrUpdateUniqueId receives the id the
                // object had before import, together with the file name.
                var prevUniqueId = obj.GetUniqueId();
                var importer = new EsdJsonImporter.EsdJsonImporter(obj as SchDataElectronicsSystemDesignDocument, fileName, eventHandler);
                importer.Run();
                
                errorMessage = string.Empty;
                if (obj is SchDataDocument document)
                {
                    // The property fix-up applies only to sheets that have no owner; owned
                    // documents and documents that are not sheets skip it.
                    if (document.GetOwner() == null)
                    {
                        (document as SchDataSheet)?.FixPropertiesAfterImport();
                    }
                    this.RecordOrUpdateUniqueId(document, prevUniqueId, fileName);

                    if (document is SchDataSheet sheet)
                    {
                        SchSheetModelMigration.Fix(sheet);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("ElectronicsSystemDesignDataModel.ImportObject, FileName:{0}, ObjectId:{1}, SerializeType:{2}, FormatVersion:{3}",
                    fileName, obj.GetObjectID().ToString(), serializerType.ToString(), version.ToString());
                Logger.Error(ex);
                errorMessage = ex.Message;
                return false;
            }
            finally
            {
                (obj as SchDataDocument)?.SetImportStatus(ImportStatus.eCompleted);
            }
        }

        public override bool ExportObject(ISchDataObject obj, string fileName, TSerializerType serializerType, 
            TFileFormatVersion version, IDataModelEventHandler eventHandler, out string errorMessage)
        {
            try
            {
                errorMessage = string.Empty;
                // An object whose owner is not a SchDocument, including one with no owner, is
                // rejected with false and an empty error message, and nothing is logged.
                if (!(obj.GetOwner() is SchDocument document))
                {
                    return false;
                }
                // The original name is read from the owning document and handed to the exporter as
                // its third argument.
                var oldName = document.GetOriginalDocumentName();
                Logger.Info("Export Object {0} (objects:{1})", fileName, (obj as ISchDataContainer)?.Count());
                
                var exporter = new EsdJsonExporter(obj as SchDataElectronicsSystemDesignDocument, fileName, oldName);
                exporter.Run();
                
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("ElectronicsSystemDesignDataModel.ExportObject FileName:{0}, ObjectId:{1}, SerializeType:{2}, FormatVersion:{3}",
                    fileName, obj.GetObjectID().ToString(), serializerType.ToString(), version.ToString());
                Logger.Error(ex);
                // When an inner exception exists, both messages are joined; for example "Export
                // failed" with inner "Access denied" gives "Export failed: Access denied".
                errorMessage = ex.InnerException != null ? ex.Message + ": " + ex.InnerException.Message : ex.Message;
                return false;
            }
        }
    }
}
