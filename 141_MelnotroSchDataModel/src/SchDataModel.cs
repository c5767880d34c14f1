/*
 * Serves as the entry point of the schematic data model. It is a factory that turns type ids into
 * data objects, serializers, file formats and iterators, and it also drives the loading and saving
 * of sheets and libraries. Import and export follow one path: GetSerializer builds a serializer
 * for the file, CreateImporter or CreateExporter picks a version-specific worker from the object's
 * type id and format version, that worker runs, and a finally block finalizes the serializer.
 * After a document import, a case-insensitive map from file path to sheet unique Id keeps a
 * reopened file's Id stable, and sheets then get migration fixes and, when stored under a reuse
 * block folder, a revision guid. Failures are logged and reported as a false return with an error
 * message instead of being thrown.
 */
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Edp.Interfaces.Esys;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Images;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.FontManager;
using Melnotro.Sch.DataModel.Migration;
using Melnotro.Sch.DataModel.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.DataModel.Objects.Harness;
using Melnotro.Sch.DataModel.Serialization;
using NLog;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using System;
using System.Collections.Concurrent;
using System.IO;
using Melnotro.Sch.DataModel.Iterator;

namespace Melnotro.Sch.DataModel
{
    /// <summary>
    /// Reached through Instance. The protected constructor lets derived models override the virtual
    /// import, export and factory methods, but Instance itself only ever creates this base class.
    /// </summary>
    public class SchDataModel : ISchDataModel
    {
        /// <summary>
        /// NLog.Logger
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>SchDataModel instance</summary>
        private static SchDataModel dataModel;

        /// <summary>
        /// Instance of SchDataModle 
        /// </summary>
        public static SchDataModel Instance
        {
            // Created on first access and reused afterward; the backing field is assigned nowhere
            // else in this class, so Instance holds a plain SchDataModel and never a subclass.
            get { return dataModel ?? (dataModel = new SchDataModel()); }
        }

        /// <summary>
        /// Holds a reference to the ISchDataModelHelper.
        /// </summary>
        public ISchDataModelHelper Helper { get; private set; }

        /// <summary>
        /// The sheets unique ids holder
        /// Key: full document file name, Value: sheet unique Id
        /// </summary>
        private readonly ConcurrentDictionary<string, string> sheetsUniqueIds =
            new ConcurrentDictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        

        /// <summary>
        /// Empty: the unique Id map starts empty and Helper stays null until SetHelper is called.
        /// </summary>
        protected SchDataModel()
        {
        }

        /// <summary>
        /// Records the sheet's unique Id to the collection.
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="sheetUniqueId"></param>
        public void TryAddSheetUniqueId(string fileName, string sheetUniqueId)
        {
            // TryAdd keeps the first Id recorded for a path, so a later call for the same path,
            // even in other letter case such as C:\S.SchDoc against c:\s.schdoc, leaves the stored
            // Id unchanged; only RecordOrUpdateUniqueId and ImportSheetCorrupted overwrite
            // entries.
            this.sheetsUniqueIds.TryAdd(fileName, sheetUniqueId);
        }

        /// <summary>
        /// Maps a type id to a new, empty data object of the matching class; owner and id are
        /// passed through unchanged, so the object keeps the exact id it was asked for even where
        /// several ids share one class.
        /// </summary>
        public ISchDataObject CreateDataModelObject(ISch_BasicContainer argOwner, TObjectId argObjectId)
        {
            // Several ids share a class: eSheetEntry and eSheetEntryHolder both give
            // SchDataSheetEntry, eLegacyDevicePolygon gives SchDataPolygon,
            // eLegacyDeviceSchematicNote gives SchDataNote, and eLegacyDeviceRectangle,
            // eDefaultObject and every unlisted id give SchDataGraphicalObject.
            switch (argObjectId)
            {
                case TObjectId.eContainerObject:
                    return new SchDataContainer(argOwner, argObjectId);
                case TObjectId.ePie:
                    return new SchDataPie(argOwner, argObjectId);
                case TObjectId.eArc:
                    return new SchDataArc(argOwner, argObjectId);
                case TObjectId.eEllipticalArc:
                    return new SchDataEllipticalArc(argOwner, argObjectId);
                case TObjectId.eBlanket:
                    return new SchDataBlanket(argOwner, argObjectId);
                case TObjectId.ePolyline:
                    return new SchDataPolyline(argOwner, argObjectId);
                case TObjectId.eEllipse:
                    return new SchDataEllipse(argOwner, argObjectId);
                case TObjectId.eBezier:
                    return new SchDataBezier(argOwner, argObjectId);
                case TObjectId.ePolygon:
                    return new SchDataPolygon(argOwner, argObjectId);
                case TObjectId.eBusNet:
                    return new SchDataBus(argOwner, argObjectId);
                // Multi-net ids are built as signal harness objects, not as a net class.
                case TObjectId.eMultiNet:
                    return new SchDataSignalHarness(argOwner, argObjectId);
                case TObjectId.eWire:
                    return new SchDataWire(argOwner, argObjectId);
                case TObjectId.eConnectionLine:
                    return new SchDataConnectionLine(argOwner, argObjectId);
                case TObjectId.eBusEntry:
                    return new SchDataBusEntry(argOwner, argObjectId);
                case TObjectId.eLine:
                    return new SchDataLine(argOwner, argObjectId);
                case TObjectId.ePowerPort:
                    return new SchDataPower(argOwner, argObjectId);
                // A positional power port becomes a cross-sheet connector object, separate from
                // the SchDataPower used for ePowerPort.
                case TObjectId.ePositionalPowerPort:
                    return new SchDataCrossSheetConnector(argOwner, argObjectId);
                case TObjectId.eNetLabel:
                    return new SchDataNetLabel(argOwner, argObjectId);
                case TObjectId.eHyperlink:
                    return new SchDataHyperlink(argOwner, argObjectId);
                case TObjectId.eLabel:
                    return new SchDataLabel(argOwner, argObjectId);
                case TObjectId.eSheetFileName:
                    return new SchDataSheetFileName(argOwner, argObjectId);
                case TObjectId.eSheetName:
                    return new SchDataSheetName(argOwner, argObjectId);
                case TObjectId.eHarnessConnectorType:
                    return new SchDataHarnessConnectorType(argOwner, argObjectId);
                case TObjectId.eParameter:
                    return new SchDataParameter(argOwner, argObjectId);
                case TObjectId.eDesignator:
                    return new SchDataDesignator(argOwner, argObjectId);
                case TObjectId.eJunction:
                    return new SchDataJunction(argOwner, argObjectId);
                case TObjectId.eTemplate:
                    return new SchDataTemplate(argOwner, argObjectId);
                case TObjectId.eErrorMarker:
                    return new SchDataErrorMarker(argOwner, argObjectId);
                case TObjectId.eClipBoardContainer:
                    return new SchDataClipBoardContainer(argOwner, argObjectId);
                case TObjectId.eSymbol:
                    return new SchDataSymbol(argOwner, argObjectId);
                case TObjectId.eImplementationsList:
                    return new SchDataImplementationList(argOwner, argObjectId);
                case TObjectId.eParameterList:
                    return new SchDataParameterList(argOwner, argObjectId);
                case TObjectId.eTaskHolder:
                    return new SchDataTaskHolder(argOwner, argObjectId);
                case TObjectId.eNoERC:
                    return new SchDataNoERC(argOwner, argObjectId);
                case TObjectId.eParameterSetHolder:
                    return new SchDataParameterSet(argOwner, argObjectId);
                case TObjectId.eProbe:
                    return new SchDataProbe(argOwner, argObjectId);
                case TObjectId.ePort:
                    return new SchDataPort(argOwner, argObjectId);
                case TObjectId.ePin:
                    return new SchDataPin(argOwner, argObjectId);
                case TObjectId.eHarnessConnector:
                    return new SchDataHarnessConnector(argOwner, argObjectId);
                // OLE link ids produce a rich-text link object.
                case TObjectId.eOLELink:
                    return new SchDataRTFLink(argOwner, argObjectId);
                case TObjectId.eSheetSymbol:
                    return new SchDataSheetSymbol(argOwner, argObjectId);
                case TObjectId.eRectangle:
                    return new SchDataRectangle(argOwner, argObjectId);
                case TObjectId.eRoundRectangle:
                    return new SchDataRoundRectangle(argOwner, argObjectId);
                case TObjectId.eImage:
                    return new SchDataImage(argOwner, argObjectId);
                case TObjectId.eCompileMask:
                    return new SchDataCompileMask(argOwner, argObjectId);
                case TObjectId.eTextFrame:
                    return new SchDataTextFrame(argOwner, argObjectId);
                case TObjectId.eNote:
                    return new SchDataNote(argOwner, argObjectId);
                case TObjectId.eHarnessEntry:
                    return new SchDataHarnessEntry(argOwner, argObjectId);
                case TObjectId.eSheetEntry:
                    return new SchDataSheetEntry(argOwner, argObjectId);
                case TObjectId.eRichTextDocument:
                    return new SchDataRichTextDocument(argOwner, argObjectId);
                case TObjectId.eSchComponent:
                    return new SchDataComponent(argOwner, argObjectId);
                case TObjectId.eImplementationMapHolder:
                    return new SchDataImplementationMap(argOwner, argObjectId);
                case TObjectId.eImplementation:
                    return new SchDataImplementation(argOwner, argObjectId);
                case TObjectId.eMapDefiner:
                    return new SchDataMapDefiner(argOwner, argObjectId);
                case TObjectId.eCommentThread:
                    return new SchDataCommentThread(argOwner, argObjectId);
                case TObjectId.eCommentThreadNote:
                    return new SchDataCommentThreadNote(argOwner, argObjectId);
                case TObjectId.eSheet:
                    return new SchDataSheet(argOwner, argObjectId);
                case TObjectId.eSchLib:
                    return new SchDataLibrary(argOwner, argObjectId);
                case TObjectId.eHighLevelCodeSymbol:
                    return new SchDataHighLevelCodeSymbol(argOwner, argObjectId);
                case TObjectId.eSheetEntryHolder:
                    return new SchDataSheetEntry(argOwner, argObjectId);
                case TObjectId.eOpenBusLink:
                    return new SchDataOpenBusLink(argOwner, argObjectId);
                case TObjectId.eOpenBusDesignator:
                    return new SchDataOpenBusDesignator(argOwner, argObjectId);
                // Device sheet symbol ids are built as SchDataOpenBusPort.
                case TObjectId.eDeviceSheetSymbol:
                    return new SchDataOpenBusPort(argOwner, argObjectId);
                case TObjectId.eOpenBusPinGroup:
                    return new SchDataOpenBusPinGroup(argOwner, argObjectId);
                case TObjectId.eDefaultObject:
                    return new SchDataGraphicalObject(argOwner, argObjectId);
                // Following are legacy object types from pre SDIP version of layout library file.
                case TObjectId.eLegacyDevicePolygon:
                    return new SchDataPolygon(argOwner, argObjectId);
                case TObjectId.eLegacyDeviceSchematicNote:
                    return new SchDataNote(argOwner, argObjectId);
                case TObjectId.eLegacyDeviceRectangle:
                    return new SchDataGraphicalObject(argOwner, argObjectId);
                // SDIP harness objects
                case TObjectId.eHarnessWiringDiagram:
                    return new SchDataHarnessWiringDiagram(argOwner, argObjectId);
                case TObjectId.eHarnessLayoutDrawing:
                    return new SchDataHarnessLayoutDrawing(argOwner, argObjectId);
                case TObjectId.eHarnessComponent:
                    return new SchDataHarnessComponent(argOwner, argObjectId);
                case TObjectId.eHarnessWire:
                    return new SchDataHarnessWire(argOwner, argObjectId);
                case TObjectId.eHarnessSplice:
                    return new SchDataHarnessSplice(argOwner, argObjectId);
                case TObjectId.eHarnessLayoutLabel:
                    return new SchDataHarnessLayoutLabel(argOwner, argObjectId);
                case TObjectId.eHarnessLayoutConnectionPoint:
                    return new SchDataHarnessLayoutConnectionPoint(argOwner, argObjectId);
                case TObjectId.eHarnessBundle:
                    return new SchDataHarnessBundle(argOwner, argObjectId);
                case TObjectId.eHarnessLogicalSignal:
                    return new SchDataHarnessLogicalSignal(argOwner, argObjectId);
                case TObjectId.eHarnessPin:
                    return new SchDataHarnessPin(argOwner, argObjectId);
                case TObjectId.eHarnessWireLabel:
                    return new SchDataHarnessWireLabel(argOwner, argObjectId);
                case TObjectId.eHarnessWireData:
                    return new SchDataHarnessWireData(argOwner, argObjectId);
                case TObjectId.eHarnessSpliceData:
                    return new SchDataHarnessSpliceData(argOwner, argObjectId);
                case TObjectId.eHarnessShield:
                    return new SchDataHarnessShield(argOwner, argObjectId);
                case TObjectId.eHarnessTwist:
                    return new SchDataHarnessTwist(argOwner, argObjectId);
                case TObjectId.eHarnessNoConnect:
                    return new SchDataHarnessNoConnect(argOwner, argObjectId);
                case TObjectId.eHarnessNoConnectData:
                    return new SchDataHarnessNoConnectData(argOwner, argObjectId);
                case TObjectId.eHarnessShieldData:
                    return new SchDataHarnessShieldData(argOwner, argObjectId);
                case TObjectId.eHarnessTwistData:
                    return new SchDataHarnessTwistData(argOwner, argObjectId);
                case TObjectId.eHarnessCable:
                    return new SchDataHarnessCable(argOwner, argObjectId);
                case TObjectId.eHarnessCableData:
                    return new SchDataHarnessCableData(argOwner, argObjectId);
                case TObjectId.eImageParameter:
                    return new SchDataImageParameter(argOwner, argObjectId);
                case TObjectId.eHarnessLibrary:
                    return new SchDataHarnessLibrary(argOwner, argObjectId);
                case TObjectId.eLineView:
                    return new SchDataLineView(argOwner, argObjectId);
                case TObjectId.eHarnessCovering:
                    return new SchDataHarnessLayoutCovering(argOwner, argObjectId);
                case TObjectId.eHarnessWireBreak:
                    return new SchDataHarnessWireBreak(argOwner, argObjectId);
                //--------------------- ESD objects -------------------------------
                case TObjectId.eElectronicsSystemDesignDocument:
                    return new SchDataElectronicsSystemDesignDocument(argOwner, argObjectId);
                case TObjectId.eFunctionalBlock:
                    return new SchDataFunctionalBlock(argOwner, argObjectId);
                case TObjectId.eFunctionalConnectionLine:
                    return new SchDataFunctionalConnectionLine(argOwner, argObjectId);
                case TObjectId.eFunctionalTextFrame:
                    return new SchDataFunctionalTextFrame(argOwner, argObjectId);
                case TObjectId.eSchematicBlock:
                    return new SchDataSchematicBlock(argOwner, argObjectId);
                case TObjectId.eReuseSheetSymbol:
                    return new SchDataReuseSheetSymbol(argOwner, argObjectId);
                // Any id without its own case falls back to a generic graphical object instead of
                // throwing, so this method always returns a non-null object.
                default:
                    return new SchDataGraphicalObject(argOwner, argObjectId);
            }
            
        }

        /// <summary>
        /// Each call returns a new iterator object.
        /// </summary>
        public ISchDataIterator GetDataIterator()
        {
            return new SchDataIterator();
        }

        /// <summary>
        /// Each call returns a new library iterator object.
        /// </summary>
        public ISchDataLibraryIterator GetDataLibraryIterator()
        {
            return new SchDataLibraryIterator();
        }

        /// <summary>
        /// argMode goes to the serializer unchanged; ImportObject and ImportComponent pass 0 and
        /// ExportObject passes 65280.
        /// </summary>
        public ISchDataSerializer GetSerializer(TSerializerType argType, string argFileName, int argMode)
        {
            switch (argType)
            {
                case TSerializerType.eSerializeBinary:
                    return new SchDataSerializerBinary(argFileName, argMode);
                // The plain ASCII array type and the parameter ASCII array type both produce
                // SchDataSerializerParamAscii.
                case TSerializerType.eSerializeAsciiArray:
                    return new SchDataSerializerParamAscii(argFileName, argMode);
                case TSerializerType.eSerializeParamKeyword:
                    return new SchDataSerializerParam(argFileName, argMode);
                case TSerializerType.eSerializeParamAsciiArray:
                    return new SchDataSerializerParamAscii(argFileName, argMode);
                case TSerializerType.eSerializeParamJSON:
                    return new SchDataSerializerParamJSON(argFileName, argMode);
                default:
                    // When this is called from ImportObject, ExportObject or ImportComponent, the
                    // throw is caught and turned into a false result carrying this message.
                    throw new ApplicationException("Unknown serializer type");
            }
        }

        public ISchDataFontManager GetFontManager()
        {
            // Returns the shared font manager singleton, not a new object.
            return SchDataFontManager.Instance;
        }
        
        /// <summary>
        /// asTemplate is only passed to the V5 format; V4 ignores it.
        /// </summary>
        public IFileFormat GetFileFormat(TFileFormatVersion argVersion, bool asTemplate=false)
        {
            switch (argVersion)
            {
                case TFileFormatVersion.FFV_V4:
                    return new FileFormatV4();
                case TFileFormatVersion.FFV_V5:
                // JSON files share the V5 file format object.
                case TFileFormatVersion.eFormatVersionJSON:
                    return new FileFormatV5(asTemplate);
            }

            // Reached by any version other than V4, V5 and JSON.
            throw new ApplicationException($"File format version {argVersion} is not supported");
        }

        /// <summary>
        /// Loads argFileName into argObject, which must carry the sheet or library type id (see
        /// CreateImporter), and returns true, or false with the exception message in
        /// argErrorMessage.
        /// </summary>
        public virtual bool ImportObject(ISchDataObject argObject, string argFileName, TSerializerType argSerializerType, TFileFormatVersion argVersion, IDataModelEventHandler argEventHandler, out string argErrorMessage)
        {
            try
            {
                // Built before the inner try, so if GetSerializer throws, no import status is set,
                // no finalize runs and control goes straight to the catch.
                var serializer = GetSerializer(argSerializerType, argFileName, 0);
                (serializer as SchDataSerializer)?.SetFileId(argObject.GetObjectID());
                // A document is marked in progress before the importer runs, and the finally marks
                // it completed whether the import succeeded or threw, so the status never stays in
                // progress.
                try
                {
                    (argObject as SchDataDocument)?
                        .SetImportStatus(ImportStatus.eInProgress);
                    // Captured before Run so that RecordOrUpdateUniqueId can tell whether the
                    // importer took a new Id from the file; it is dereferenced there with Equals,
                    // so it must not be null.
                    var uniqueIdFromBeforeImport = argObject.GetUniqueId();

                    // Chooses the importer from the object's type id and the format version, then
                    // reads the file into the object.
                    CreateImporter(argObject, argFileName, serializer, argVersion, argEventHandler).Run();
                    argErrorMessage = string.Empty;

                    if (argObject is SchDataDocument targetDocument)
                    {
                        // Only a sheet with no owner gets FixPropertiesAfterImport; owned
                        // documents and libraries skip it.
                        if (targetDocument.GetOwner() == null)
                        {
                            (targetDocument as SchDataSheet)?.FixPropertiesAfterImport();
                        }

                        //Record the new unique Id in ConcurrentDictionary or 
                        //Use the unique Id in SchDataDocument to update the unique Id recorded
                        //in ConcurrentDictionary if the unique Id from ConcurrentDictionary is inconsistent with SchDataDocument's (BLOCK011010494)
                        this.RecordOrUpdateUniqueId(targetDocument, uniqueIdFromBeforeImport, argFileName);

                        // Migration and reuse-block marking run only for sheets, and only after
                        // the unique Id has been settled.
                        if (targetDocument is SchDataSheet importedSheet)
                        {
                            SchSheetModelMigration.Fix(importedSheet);
                            this.RecognizeAndMarkIfIsReuseSheet(importedSheet, argFileName);
                        }
                    }

                    return true;
                }
                finally
                {
                    (argObject as SchDataDocument)?
                    .SetImportStatus(ImportStatus.eCompleted);

                    // Finalize runs after the completed status is set, on success and failure
                    // alike.
                    serializer?.DoFinalize();
                }
            }
            catch (Exception ex)
            {
                // Logs the call's arguments ahead of the exception so the failing file and format
                // can be found; the exception is not rethrown.
                Logger.Error($"SchDataModel.ImportObject, FileName:{argFileName}, ObjectId:{argObject.GetObjectID().ToString()}, SerializeType:{argSerializerType.ToString()}, FormatVersion:{argVersion.ToString()}");
                Logger.Error(ex);
                argErrorMessage = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Records the <see cref="SchDataDocument">specified document</see> unique Id in 
        /// private ConcurrentDictionary collection "<see cref="sheetsUniqueIds"/>" 
        /// or
        /// Use the unique Id in <see cref="SchDataDocument">specified document</see> to update the unique Id recorded
        /// in ConcurrentDictionary if the unique Id from ConcurrentDictionary is inconsistent with SchDataDocument's (BLOCK011010494)
        /// </summary>
        /// <param name="importedDocument"></param>
        /// <param name="uniqueIdFromBeforeImport"></param>
        /// <param name="importedDocumentFilePath"></param>
        protected void RecordOrUpdateUniqueId(SchDataDocument importedDocument, string uniqueIdFromBeforeImport, string importedDocumentFilePath)
        {
            // Three cases are checked in order. If the importer changed the Id to a non-empty
            // value (X before, Y after), Y is stored for the path and replaces any earlier entry.
            // Otherwise, if the path already has a recorded Id R, the document takes R, so
            // reopening a file gives the Id it had the first time. If neither holds, a fresh Id is
            // generated, applied and recorded.
            if (!uniqueIdFromBeforeImport.Equals(importedDocument.GetUniqueId()) && !string.IsNullOrEmpty(importedDocument.GetUniqueId()))
            {
                this.sheetsUniqueIds[importedDocumentFilePath] = importedDocument.GetUniqueId();
            }
            else if (this.sheetsUniqueIds.TryGetValue(importedDocumentFilePath, out var recordedUniqueId))
            {
                // This branch also covers an importer that set the Id to empty: the recorded value
                // replaces the empty one.
                importedDocument.UpdateUniqueId(recordedUniqueId);
            }
            else
            {
                // The path has not been seen and the file supplied no new Id, so the generated Id
                // is both set on the document and stored, and later imports of the path reuse it.
                var newUniqueId = importedDocument.GenerateUniqueId();
                importedDocument.UpdateUniqueId(newUniqueId);
                this.sheetsUniqueIds[importedDocumentFilePath] = newUniqueId;
            }
        }

        private void RecognizeAndMarkIfIsReuseSheet(SchDataSheet importedSheet, string importedSheetFilePath)
        {
            // Only paths containing Managed\ReuseBlocks, in any letter case, are candidates; -1
            // means the text was not found.
            var indexOfReuseBlockDirectory = importedSheetFilePath.IndexOfIgnoreCase("Managed\\ReuseBlocks");
            if (indexOfReuseBlockDirectory == -1)
            {
                return;
            }

            var importedSheetDirectory = PathHelper.GetDirectoryName(importedSheetFilePath);

            // Skips the folder text and one separator. For example, if Managed\ReuseBlocks starts
            // at index 8, its 19 characters end at index 26, so the subfolder starts at 8 + 19 + 1
            // = 28.
            var subfolderStartingPosition = indexOfReuseBlockDirectory + "Managed\\ReuseBlocks".Length + 1;
            // A shorter directory has no subfolder and returns; a directory of exactly this length
            // yields an empty name, which the Guid parse below rejects.
            if (importedSheetDirectory.Length < subfolderStartingPosition)
            {
                return;
            }

            // Takes everything from the subfolder start to the end of the directory, so a sheet
            // nested more than one folder below ReuseBlocks gives a name that contains a
            // separator.
            var reuseBlockSubFolderName = importedSheetDirectory[subfolderStartingPosition..];
            // Only a single subfolder name that parses as a Guid marks the sheet; deeper nesting
            // or any other name leaves it unmarked.
            if (!Guid.TryParse(reuseBlockSubFolderName, out _))
            {
                return;
            }

            // Stores the folder text exactly as written, not a reformatted Guid.
            importedSheet.ReuseBlockRevisionGuid = reuseBlockSubFolderName;
        }

        /// <summary>
        /// Restores or records the sheet's unique Id if import corrupted
        /// </summary>
        /// <param name="sheet">Sheet whose unique Id is restored or recorded</param>
        public void ImportSheetCorrupted(SchDataSheet sheet, string fileName)
        {
            // With a null sheet or file name, nothing is restored or recorded.
            if (sheet != null && fileName != null)
            {
                // Use the unique Id recorded for file, if any
                if (this.sheetsUniqueIds.TryGetValue(fileName, out string existingUniqueId))
                {
                    // The sheet whose import failed takes back the Id already known for this path,
                    // so the path's Id does not change.
                    sheet.UpdateUniqueId(existingUniqueId);
                }
                else
                {
                    // With no entry yet, the sheet's current Id becomes the recorded one, and
                    // later imports and calls here for this path can reuse it.
                    this.sheetsUniqueIds[fileName] = sheet.GetUniqueId();
                }
            }
        }

        /// <summary>
        /// Writes argObject, which must be a sheet or library, to argFileName and returns true, or
        /// false with an error message; unlike import, it sets no import status and leaves the
        /// unique Id map untouched.
        /// </summary>
        public virtual bool ExportObject(ISchDataObject argObject, string argFileName, TSerializerType argSerializerType, TFileFormatVersion argVersion, IDataModelEventHandler argEventHandler, out string argErrorMessage)
        {
            try
            {
                // The object count is filled in only when the object is a container.
                Logger.Info("Export Object {0} (objects:{1})", argFileName, (argObject as ISchDataContainer)?.Count());
                // Export passes mode 65280 where import passes 0.
                var serializer = GetSerializer(argSerializerType, argFileName, 65280);
                (serializer as SchDataSerializer)?.SetFileId(argObject.GetObjectID());
                try
                {
                    CreateExporter(argObject, argFileName, serializer, argVersion, argEventHandler).Run();
                    // Flush runs only after Run has succeeded, and always before DoFinalize in the
                    // finally.
                    serializer.Flush();
                    argErrorMessage = string.Empty;
                    return true;
                }
                finally
                {
                    serializer?.DoFinalize();
                }

            }
            catch (Exception ex)
            {
                Logger.Error($"SchDataModel.ExportObject FileName:{argFileName}, ObjectId:{argObject.GetObjectID().ToString()}, SerializeType:{argSerializerType.ToString()}, FormatVersion:{argVersion.ToString()}");
                Logger.Error(ex);
                // When there is an inner exception, its text is appended as "outer message: inner
                // message"; only one level of inner exception is included.
                argErrorMessage = (ex.InnerException != null) ? ex.Message + ": " + ex.InnerException.Message : ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Each call creates a new reader for the given library path and multi-part naming method.
        /// </summary>
        public ILibCompInfoReader GetComponentInfoReader(string argLibraryFilePath, int argMultiPartNamingMethod)
        {
            return new SchDataImporterComponentInfo(argLibraryFilePath, argMultiPartNamingMethod);
        }

        /// <summary>
        /// Creates object for read full information about component from library.
        /// </summary>
        /// <param name="argLibraryFilePath">Library file path.</param>
        /// <param name="argMultiPartNamingMethod">Multi part naming method.</param>
        /// <returns>ILibCompFullInfo interface object.</returns>
        public ILibCompFullInfoReader GetComponentFullInfoReader(string argLibraryFilePath, int argMultiPartNamingMethod)
        {
            // Each call creates a new full-info reader for the given library path and multi-part
            // naming method.
            return new SchDataImporterComponentFullInfo(argLibraryFilePath, argMultiPartNamingMethod);
        }

        /// <summary>
        /// Reads the one component named by argLibraryReference from a library file without a
        /// target library object; argComponent is null whenever the method returns false.
        /// </summary>
        public bool ImportComponent(string argLibraryFilePath, string argLibraryReference, TSerializerType argSerializerType, TFileFormatVersion argVersion, IDataModelEventHandler argEventHandler, out ISchDataComponent argComponent, out string argErrorMessage)
        {
            argComponent = null;
            argErrorMessage = string.Empty;

            try
            {
                // Uses read mode 0, and the file id is then fixed to the library type because no
                // object is available to supply one.
                var serializer = GetSerializer(argSerializerType, argLibraryFilePath, 0);
                (serializer as SchDataSerializer)?.SetFileId(TObjectId.eSchLib);
                try
                {
                    // Passes null as the library, so the component comes back from Run instead of
                    // being added to a library object.
                    var importer = CreateLibraryImporter(null, argLibraryFilePath, serializer, argVersion, argEventHandler);
                    // The base CreateLibraryImporter throws for unsupported versions instead of
                    // returning null, so the throw below is reached only through an override that
                    // returns null.
                    if (importer != null)
                    {
                        argComponent = importer.Run(argLibraryReference);
                        return true;
                    }
                    throw new ApplicationException("Component importer version " + argVersion.ToString() + " is not supported");
                }
                finally
                {
                    serializer?.DoFinalize();
                }
            }
            catch (Exception ex)
            {
                Logger.Error($"SchDataModel.ImportComponentLibraryFilePath:{argLibraryFilePath}, LibraryReference:{argLibraryReference}, SerializeType:{argSerializerType.ToString()}, FormatVersion:{argVersion.ToString()}");
                Logger.Error(ex);
                argErrorMessage = ex.Message;
                return false;
            }

        }

        /// <summary>
        /// Sets SchHelper object ISchDataModelHelper interface object.
        /// </summary>
        /// <param name="argHelper">ISchDataModelHelper interface object</param>
        public void SetHelper(ISchDataModelHelper argHelper)
        {
            // Replaces any earlier helper; passing null sets Helper back to null.
            Helper = argHelper;
        }

        /// <summary>
        /// Sets position and size of page rectangle during printing.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public void SetPrintedPageSize(int x, int y, int w, int h)
        {
            // Forwards to the shared ImageMetafilePositionSize instance, the same object
            // GetImagePrintSizeAndPos calls into, so this data model holds no page state of its
            // own.
            ImageMetafilePositionSize.Instance.SetPrintedPageSize(x, y, w, h);
        }

        /// <summary>
        /// Parameters passes page rectangle and image rectangle and method calculates position and size 
        /// of image rectangle which will be painted. This is helper method for preview and print for 
        /// optimize memory usage. If no enough memory is available until be available and image is 
        /// bigger then QuckDraw dramatically lost performance. If image is fit to rectangle area, 
        /// calculates area which fits to printing area.
        /// </summary>
        /// <param name="orgW"></param>
        /// <param name="orgH"></param>
        /// <param name="printW"></param>
        /// <param name="printH"></param>
        /// <param name="printX"></param>
        /// <param name="printY"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <returns></returns>
        public bool GetImagePrintSizeAndPos(int orgW, int orgH, int printW, int printH, int printX, int printY,
            out int x, out int y, out int w, out int h)
        {
            // Delegates entirely; the result and out values are whatever the shared helper
            // computes.
            return ImageMetafilePositionSize.Instance.GetImagePrintSizeAndPos(orgW, orgH, printW, printH, printX, printY, out x, out y, out w, out h);
        }

        public IServerDocument CreateDocumentByKind(IServerModule serverModule, string kind, string fileName)
        {
            // Returns null for every module, kind and file name.
            return null;
        }
        
        /// <summary>
        /// Dispatches on the object's type id rather than its runtime class: only eSheet and
        /// eSchLib are handled, and any other id throws, which ImportObject turns into a false
        /// result.
        /// </summary>
        protected virtual SchDataImporterExporterBase CreateImporter(ISchDataObject obj, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            switch (obj.GetObjectID())
            {
                case TObjectId.eSheet:
                    return this.CreateSheetImporter(obj as ISchDataSheet, fileName, serializer, version, eventHandler);
                case TObjectId.eSchLib:
                    return this.CreateLibraryImporter(obj as ISchDataLibrary, fileName, serializer, version, eventHandler);
            }
            throw new ApplicationException("Importer for object type " + obj.GetObjectID().ToString() + " is not supported");
        }

        /// <summary>
        /// V4 sheets come in two encodings, so the V4 choice also depends on the serializer's type,
        /// while V5 and JSON use one importer whatever the serializer type.
        /// </summary>
        private SchDataImporterExporterBase CreateSheetImporter(ISchDataSheet sheet, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    {
                        var serializerType = serializer.GetSerializerType();
                        switch (serializerType)
                        {
                            case TSerializerType.eSerializeAsciiArray:
                                return new SchDataImporterSheetV4Ascii(sheet, fileName, serializer, eventHandler);
                            case TSerializerType.eSerializeBinary:
                                return new SchDataImporterSheetV4Binary(sheet, fileName, serializer, eventHandler);
                            default:
                                // A V4 sheet read with any serializer type other than ASCII array
                                // or binary ends here.
                                throw new ApplicationException("Serializer type " + serializer.GetSerializerType().ToString() + " is not supported");
                        }
                    }
                case TFileFormatVersion.FFV_V5:
                case TFileFormatVersion.eFormatVersionJSON:
                    {
                        return new SchDataImporterSheetV5(sheet, fileName, serializer, eventHandler);
                    }
                default:
                    throw new ApplicationException("File sheet importer version " + version.ToString() + " is not supported");
            }
        }

        /// <summary>
        /// Virtual, and also called directly by ImportComponent with a null library.
        /// </summary>
        protected virtual SchDataImporterLibrary CreateLibraryImporter(ISchDataLibrary library, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    return new SchDataImporterLibraryV4(library, fileName, serializer, eventHandler);
                case TFileFormatVersion.FFV_V5:
                case TFileFormatVersion.eFormatVersionJSON:
                    return new SchDataImporterLibraryV5(library, fileName, serializer, eventHandler);
                default:
                    throw new ApplicationException("File library importer version " + version.ToString() + " is not supported");
            }
        }

        /// <summary>
        /// Mirrors CreateImporter: only sheets and libraries, chosen by type id.
        /// </summary>
        protected virtual SchDataImporterExporterBase CreateExporter(ISchDataObject obj, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }
            switch (obj.GetObjectID())
            {
                case TObjectId.eSheet:
                    return this.CreateSheetExporter(obj as ISchDataSheet, fileName, serializer, version, eventHandler);
                case TObjectId.eSchLib:
                    return this.CreateLibraryExporter(obj as ISchDataLibrary, fileName, serializer, version, eventHandler);
            }
            throw new ApplicationException($"Exporter for object type {obj.GetObjectID()} is not supported");
        }

        /// <summary>
        /// Unlike the V4 sheet importer, the V4 sheet exporter is chosen without looking at the
        /// serializer type.
        /// </summary>
        private SchDataImporterExporterBase CreateSheetExporter(ISchDataSheet sheet, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    return new SchDataExporterSheetV4(sheet, fileName, serializer, eventHandler);
                case TFileFormatVersion.FFV_V5:
                case TFileFormatVersion.eFormatVersionJSON:
                    return new SchDataExporterSheetV5(sheet, fileName, serializer, eventHandler);
                default:
                    throw new ApplicationException("File sheet exporter version " + version.ToString() + " is not supported");
            }
        }

        /// <summary>
        /// Uses the same version split as CreateLibraryImporter, with V5 and JSON sharing one
        /// exporter.
        /// </summary>
        private SchDataImporterExporterBase CreateLibraryExporter(ISchDataLibrary library, string fileName, ISchDataSerializer serializer, TFileFormatVersion version, IDataModelEventHandler eventHandler)
        {
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    return new SchDataExporterLibraryV4(library, fileName, serializer, eventHandler);
                case TFileFormatVersion.FFV_V5:
                case TFileFormatVersion.eFormatVersionJSON:
                    return new SchDataExporterLibraryV5(library, fileName, serializer, eventHandler);
                default:
                    throw new ApplicationException("File library exporter version " + version.ToString() + " is not supported");
            }
        }
    }
}
