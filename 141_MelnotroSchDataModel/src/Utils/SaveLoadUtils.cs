/*
 * Routes every save and load through a data model singleton. Sheets and libraries go to
 * SchDataModel's ExportObject or ImportObject, single components to its ImportComponent, and
 * system design documents to ElectronicsSystemDesignDataModel. Each call first turns the engine
 * object into its data object with DataObjectOf. It then builds an event handler chosen by the
 * same format version it passes on, so format and handler always agree. Report turns the data
 * model's success flag and error text into the returned value. Loads refresh environment variables
 * only after a successful import, and the abstract derived class adds instance methods that
 * forward to SchLibQuickReader.
 */
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExportElectronicsSystemDesign;
using RT_Library;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.Utils
{
    /// <summary>
    /// Saves and loads sheets, libraries, library components and system design documents through
    /// the data model's import and export, with the event handler of the file format version.
    /// A failure is shown to the user and gives false (or null).
    /// </summary>
    public class SaveLoadUtilsBase
    {
        /// <summary>
        /// These are the defaults for every optional serializer and version parameter below; only
        /// SaveElectronicsSystemDesignDocumentFile makes callers pass both.
        /// </summary>
        private const TSerializerType DefaultSerializerType = TSerializerType.eSerializeBinary;
        private const TFileFormatVersion DefaultVersion = TFileFormatVersion.FFV_V5;

        /// <summary>
        /// Gives null when the object is null or does not implement IDataObjectOwner, and that null
        /// is passed on to the data model unchanged.
        /// </summary>
        private static ISchDataObject DataObjectOf(object engineObject) => (engineObject as IDataObjectOwner)?.GetDataObject();

        /// <summary>
        /// Only FFV_V4 selects the V4 handler; every other version value, FFV_V5 included, gets the
        /// V5 handler. Public, unlike the save counterpart.
        /// </summary>
        public static IDataModelEventHandler CreateSheetLoadEventHandlerByVersion(TFileFormatVersion version, bool provideStatus)
            => version == TFileFormatVersion.FFV_V4
                ? new SchSheetV4LoadEventHandler(provideStatus)
                : new SchSheetV5LoadEventHandler(provideStatus);

        /// <summary>
        /// asTemplate reaches only the V5 handler; with FFV_V4 it is dropped.
        /// </summary>
        private static IDataModelEventHandler CreateSheetSaveEventHandlerByVersion(TFileFormatVersion version, bool provideStatus, bool asTemplate)
            => version == TFileFormatVersion.FFV_V4
                ? new SchSheetV4SaveEventHandler(provideStatus)
                : new SchSheetV5SaveEventHandler(provideStatus, asTemplate);

        /// <summary>
        /// Passes the flag through so callers can test and report in one expression. On failure the
        /// message reads, e.g., "Load file error: " followed by the data model's text; on success
        /// that text is ignored.
        /// </summary>
        private static bool Report(bool succeeded, string action, string error)
        {
            if (!succeeded)
            {
                DXP.Utils.ShowError(action + " error: " + error, "");
            }
            return succeeded;
        }

        public static bool SaveSheetFile(ISchDocument sheet, string fileName, TSerializerType serializerType = DefaultSerializerType,
            TFileFormatVersion version = DefaultVersion, bool provideStatus = true, bool asTemplate = false)
            => Report(SchDataModel.Instance.ExportObject(DataObjectOf(sheet), fileName, serializerType, version,
                CreateSheetSaveEventHandlerByVersion(version, provideStatus, asTemplate), out string error), "Save file", error);

        public static bool LoadSheetFile(ISchDocument sheet, string fileName, TSerializerType serializerType = DefaultSerializerType,
            TFileFormatVersion version = DefaultVersion, bool provideStatus = true)
        {
            // A failed import returns here, before the sheet is touched again, so environment
            // variables are refreshed only after success.
            if (!Report(SchDataModel.Instance.ImportObject(DataObjectOf(sheet), fileName, serializerType, version,
                    CreateSheetLoadEventHandlerByVersion(version, provideStatus), out string error), "Load file", error))
            {
                return false;
            }
            sheet.UpdateEnvironmentVariables();
            return true;
        }

        public static bool SaveLibraryFile(ISchLib schLib, string fileName, TSerializerType serializerType = DefaultSerializerType,
            TFileFormatVersion version = DefaultVersion, bool provideStatus = true)
        {
            // Same version rule as the sheet handlers: FFV_V4 gives V4 and anything else V5.
            // Libraries have no template option.
            IDataModelEventHandler eventHandler = version == TFileFormatVersion.FFV_V4
                ? new SchLibraryV4SaveEventHandler(provideStatus)
                : new SchLibraryV5SaveEventHandler(provideStatus);
            return Report(SchDataModel.Instance.ExportObject(DataObjectOf(schLib), fileName, serializerType, version, eventHandler, out string error),
                "Save file", error);
        }

        public static bool LoadLibraryFile(ISchLib schLib, string fileName, TSerializerType serializerType = DefaultSerializerType,
            TFileFormatVersion version = DefaultVersion, bool provideStatus = true)
        {
            IDataModelEventHandler eventHandler = version == TFileFormatVersion.FFV_V4
                ? new SchLibraryV4LoadEventHandler(provideStatus)
                : new SchLibraryV5LoadEventHandler(provideStatus);
            if (!Report(SchDataModel.Instance.ImportObject(DataObjectOf(schLib), fileName, serializerType, version, eventHandler, out string error),
                    "Load file", error))
            {
                return false;
            }
            schLib.UpdateEnvironmentVariables();
            return true;
        }

        /// <summary>
        /// The component of the library file with the library reference, or null.
        /// </summary>
        public static ISchComponent LoadComponent(string libraryFilePath, string libraryReference,
            TSerializerType serializerType = DefaultSerializerType, TFileFormatVersion version = DefaultVersion)
        {
            // Status reporting is always off for single-component loads, whatever the caller's
            // context.
            IDataModelEventHandler eventHandler = version == TFileFormatVersion.FFV_V4
                ? new SchLibraryV4LoadEventHandler(false)
                : new SchLibraryV5LoadEventHandler(false);
            if (!Report(SchDataModel.Instance.ImportComponent(libraryFilePath, libraryReference, serializerType, version, eventHandler,
                    out Melnotro.Sch.Interfaces.Objects.ISchDataComponent component, out string error), "Load component from file", error))
            {
                return null;
            }
            // Success can still yield null, either when the data model gives no component or when
            // its owner is not an ISchComponent.
            return component?.GetOwner() as ISchComponent;
        }

        /// <summary>
        /// Uses the sheet save handlers, but exports through ElectronicsSystemDesignDataModel
        /// instead of SchDataModel.
        /// </summary>
        public static bool SaveElectronicsSystemDesignDocumentFile(ISchDocument document, string fileName, TSerializerType serializerType,
            TFileFormatVersion version, bool provideStatus = true, bool asTemplate = false)
            => Report(ElectronicsSystemDesignDataModel.Instance.ExportObject(DataObjectOf(document), fileName, serializerType, version,
                CreateSheetSaveEventHandlerByVersion(version, provideStatus, asTemplate), out string error), "Save file", error);
    }

    /// <summary>
    /// The base of the schematic and harness save-and-load services: components are created from
    /// libraries through the library quick reader.
    /// </summary>
    public abstract class SaveLoadUtils : SaveLoadUtilsBase
    {
        /// <summary>
        /// Holds no state; each method forwards its arguments to SchLibQuickReader and returns its
        /// result unchanged.
        /// </summary>
        public ISchComponent CreateAndLoadComponentFromLibrary(string libReference, string libraryPath)
            => SchLibQuickReader.CreateAndLoadComponentFromLibrary(libReference, libraryPath);

        public ISchComponent CreateAndLoadComponent(TLibIdentifierKind libIdentifierKind, string libraryIdentifier, string designItemId, string designItemHrId)
            => SchLibQuickReader.CreateAndLoadComponent(libIdentifierKind, libraryIdentifier, designItemId, designItemHrId);
    }
}
