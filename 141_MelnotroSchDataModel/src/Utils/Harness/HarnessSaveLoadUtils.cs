using System;
using System.IO;
using Melnotro.Edp.Interfaces.DocumentService;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.ImportExport.Transforms.V4ToV5;
using Melnotro.Sch.DataModel.ImportExportHarness;
using DXP;
using RT_Library;
using RT_SchDataModel;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.DataModel.Utils.Harness
{
    /// <summary>
    /// This class contains some usefull methods to Save/Load a file.
    /// </summary>
    public class HarnessSaveLoadUtils : SaveLoadUtils, IHarnessSaveLoadUtils
    {
        /// <summary>
        /// Created on first access through Instance; every later access returns that same object.
        /// </summary>
        private static HarnessSaveLoadUtils instance;

        public static HarnessSaveLoadUtils Instance
        {
            get
            {
                return instance ?? (instance = new HarnessSaveLoadUtils());
            }
        }

        #region IHarnessSaveLoadUtils Implementation

        /// <summary>
        /// Saves a document using the given serialization type and file format version.<br/>
        /// <param name="harnessWiringDiagram">The document being saved.</param>
        /// <param name="fileName">Path to the file to be saved.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for saving with progress bar and status feedback.</param>
        /// <param name="asTemplate">Save object as template</param>
        /// <returns>True if successful else false.</returns>
        public bool SaveHarnessWiringDiagram(ISchDocument harnessWiringDiagram, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true, bool asTemplate = false)
        {
            IDataModelEventHandler eventHandler = null;

            // Only V4 and V5 pick a handler. For any other version the handler stays null and is
            // passed on as null.
            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchSheetV4SaveEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    // Only the V5 handler receives asTemplate, so saving as V4 drops the template
                    // flag.
                    eventHandler = new SchSheetV5SaveEventHandler(provideStatus, asTemplate);
                    break;
            }

            string error;
            // If the document does not implement IDataObjectOwner, the cast gives null and null is
            // passed as the data object. A failed export shows the error in a dialog and returns
            // false, so callers see only the result flag.
            if (!HarnessDataModel.Instance.ExportObject((harnessWiringDiagram as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Save file error: " + error, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a document from a file using the given serialization type and file format version.<br/>
        /// <param name="harnessWiringDiagram">The document being loaded.</param> 
        /// <param name="fileName">Path to the file to be loaded.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for loading with progress bar and status feedback.</param>
        /// <returns>True if successful else false.</returns>
        public bool LoadHarnessWiringDiagram(ISchDocument harnessWiringDiagram, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true)
        {
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchSheetV4LoadEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    // Loading uses a handler specific to wiring diagrams for V5, while saving uses
                    // the general sheet V5 handler. V4 uses the sheet handlers in both directions.
                    eventHandler = new SchHarnessWiringDiagramV5LoadEventHandler(provideStatus);
                    break;
            }

            string error;
            if (!HarnessDataModel.Instance.ImportObject((harnessWiringDiagram as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Load file error: " + error, "");
                return false;
            }

            // Environment variables are refreshed only after a successful import. Unlike the cast
            // above, this call is not null-conditional, so the document must be non-null.
            harnessWiringDiagram.UpdateEnvironmentVariables();
            return true;
        }

        /// <summary>
        /// Saves a document using the given serialization type and file format version.<br/>
        /// <param name="harnessLayoutDrawing">The document being saved.</param>
        /// <param name="fileName">Path to the file to be saved.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for saving with progress bar and status feedback.</param>
        /// <param name="asTemplate">Save object as template</param>
        /// <returns>True if successful else false.</returns>
        public bool SaveHarnessLayoutDrawing(ISchDocument harnessLayoutDrawing, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true, bool asTemplate = false)
        {
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchSheetV4SaveEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    eventHandler = new SchSheetV5SaveEventHandler(provideStatus, asTemplate);
                    break;
            }

            string error;
            if (!HarnessDataModel.Instance.ExportObject((harnessLayoutDrawing as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Save file error: " + error, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a document from a file using the given serialization type and file format version.<br/>
        /// <param name="harnessLayoutDrawing">The document being loaded.</param> 
        /// <param name="fileName">Path to the file to be loaded.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for loading with progress bar and status feedback.</param>
        /// <returns>True if successful else false.</returns>
        public bool LoadHarnessLayoutDrawing(ISchDocument harnessLayoutDrawing, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true)
        {
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchSheetV4LoadEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    // Loading uses a handler specific to layout drawings for V5; saving uses the
                    // general sheet handler.
                    eventHandler = new SchHarnessLayoutDrawingV5LoadEventHandler(provideStatus);
                    break;
            }

            string error;
            if (!HarnessDataModel.Instance.ImportObject((harnessLayoutDrawing as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Load file error: " + error, "");
                return false;
            }

            harnessLayoutDrawing.UpdateEnvironmentVariables();

            return true;
        }

        /// <summary>
        /// Saves a Sch Library using the given serialization type and file format version.<br/>
        /// <param name="schLib">The document being saved.</param>
        /// <param name="fileName">Path to the file to be saved.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for saving with progress bar and status feedback.</param>
        /// <returns>True if successful else false.</returns>
        public bool SaveHarnessLibraryFile(ISchHarnessLibrary schLib, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true)
        {
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchLibraryV4SaveEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    eventHandler = new SchLibraryV5SaveEventHandler(provideStatus);
                    break;
            }

            string error;
            if (!HarnessDataModel.Instance.ExportObject((schLib as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Save file error: " + error, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads a Sch Library from a file using the given serialization type and file format version.<br/>
        /// <param name="schLib">The document being loaded.</param> 
        /// <param name="fileName">Path to the file to be loaded.</param>
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <param name="provideStatus">True for saving with progress bar and status feedback.</param>
        /// <returns>True if successful else false.</returns>
        public bool LoadHarnessLibraryFile(ISchHarnessLibrary schLib, string fileName, TSerializerType serializerType, TFileFormatVersion version, bool provideStatus = true)
        {
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchLibraryV4LoadEventHandler(provideStatus);
                    break;

                case TFileFormatVersion.FFV_V5:
                    eventHandler = new SchLibraryV5LoadEventHandler(provideStatus);
                    break;
            }

            string error;
            if (!HarnessDataModel.Instance.ImportObject((schLib as IDataObjectOwner)?.GetDataObject(), fileName, serializerType, version, eventHandler, out error))
            {
                DXP.Utils.ShowError("Load file error: " + error, "");
                return false;
            }

            // Runs only when the import succeeded; a failed load leaves the library without this
            // refresh.
            schLib.UpdateEnvironmentVariables();
            return true;
        }

        /// <summary>
        /// Loads a Sch Component from a file using the given serialization type and file format version.<br/>
        /// <param name="libraryFilePath">The library file being loaded.</param> 
        /// <param name="libraryReference">The component being loaded.</param> 
        /// <param name="serializerType">Serialization type to be used.</param> 
        /// <param name="version">File format version.</param>
        /// <returns>The SchComponent</returns>
        public SCHInterfaces.ISchComponent LoadComponent(string libraryFilePath, string libraryReference, TSerializerType serializerType, TFileFormatVersion version)
        {
            // A single component is always loaded without progress or status feedback, so false is
            // passed to both handlers.
            IDataModelEventHandler eventHandler = null;

            switch (version)
            {
                case TFileFormatVersion.FFV_V4:
                    eventHandler = new SchLibraryV4LoadEventHandler(false);
                    break;

                case TFileFormatVersion.FFV_V5:
                    eventHandler = new SchLibraryV5LoadEventHandler(false);
                    break;
            }

            Sch.Interfaces.Objects.ISchDataComponent schDataComponent;
            string error;
            // The loaded data component comes back through the out parameter, not through the
            // result flag.
            if (!HarnessDataModel.Instance.ImportComponent(libraryFilePath, libraryReference, serializerType, version, eventHandler, out schDataComponent, out error))
            {
                DXP.Utils.ShowError("Load component from file error: " + error, "");
                return null;
            }

            // Returns null even after a successful import if the data component is null or its
            // owner is not an ISchComponent.
            return schDataComponent?.GetOwner() as SCHInterfaces.ISchComponent;
        }

        #endregion

        #region HarnessSaveLoadUtils Implementations
        /// <summary>
        /// Maps a kind string to a serializer by case-insensitive substring, checked in this order.
        /// Null or empty gives binary, and "TEMPLATE" also gives binary. A kind matching more than
        /// one word takes the first match: "JSON_TEMPLATE" gives ST_JSON and "AsciiJson" gives
        /// ST_ASCII. Any other kind throws ArgumentException.
        /// </summary>
        public TSerializerType GetSerializerType(string kind)
        {
            if (string.IsNullOrEmpty(kind)) return TSerializerType.eSerializeBinary;
            if (kind.Contains("ASCII", StringComparison.OrdinalIgnoreCase)) return TSerializerType.eSerializeAsciiArray;
            if (kind.Contains("JSON", StringComparison.OrdinalIgnoreCase)) return TSerializerType.eSerializeParamJSON;
            if (kind.Contains("BINARY", StringComparison.OrdinalIgnoreCase)) return TSerializerType.eSerializeBinary;
            if (kind.Contains("TEMPLATE", StringComparison.OrdinalIgnoreCase)) return TSerializerType.eSerializeBinary;
            throw new ArgumentException("GetSerializerType: Unexpected kind " + kind);
        }

        /// <summary>
        /// The document must also implement Rt_Schematic.ISch_Document, or the cast below throws
        /// InvalidCastException. Polylines are optimized in the document itself before export, so
        /// exporting changes the document.
        /// </summary>
        public bool Save_Document_Svg(string fileName, ISchDocument document)
        {
            var schPainter = PainterFactory.Instance.GetMetafilePainter();

            ((Rt_Schematic.ISch_Document)document).OptimizeUseOfPolylines();

            Basic.TCoordRect diagramRect = document.GetState_OwnBoundingRectangle();

            // The virtual rectangle starts at the origin and its size is the extent of the diagram
            // scaled by 1e-05 and rounded. For example, x1 = 0 and x2 = 150,000,000 give a width
            // of 1500. Math.Abs makes the order of the corners irrelevant.
            rt_basic.TRect virtRect = new rt_basic.TRect()
            {
                Left = 0,
                Top = 0,
                Right = (int)Math.Round(Math.Abs(diagramRect.x1 - diagramRect.x2) * 1e-05),
                Bottom = (int)Math.Round(Math.Abs(diagramRect.y1 - diagramRect.y2) * 1e-05),
            };
            // Maps the virtual rectangle onto the diagram's own coordinates, so the whole bounding
            // rectangle fills the image.
            schPainter.SetVirtualRectOnRect(virtRect, diagramRect.x1, diagramRect.y1, diagramRect.x2, diagramRect.y2);

            schPainter.Export_ToSvg(document, fileName);
            // The result does not come from the export call; any failure there can surface only as
            // an exception.
            return true;
        }
        #endregion

        #region ISaveLoadUtils Harness Wiring Diagram
        public bool Save_HarnessWiringDiagram_Svg(string fileName, ISchHarnessWiringDiagram document)
        {
            return Save_Document_Svg(fileName, document);
        }

        /// <summary>
        /// Always saves as file format V5 whatever the caller's data was loaded from.
        /// </summary>
        public bool Save_HarnessWiringDiagram_v50(string fileName, TSerializerType serializerType, ISchHarnessWiringDiagram document, bool provideStatusFeedback, bool asTemplate)
        {
            return SaveHarnessWiringDiagram(document, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback, asTemplate);
        }

        public bool Load_HarnessWiringDiagram_v50(string fileName, TSerializerType serializerType, ISchHarnessWiringDiagram document, bool provideStatusFeedback)
        {
            return LoadHarnessWiringDiagram(document, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback);
        }

        public bool Save_HarnessLayoutDrawing_Svg(string fileName, ISchHarnessLayoutDrawing document)
        {
            return Save_Document_Svg(fileName, document);
        }

        public bool Save_HarnessLayoutDrawing_v50(string fileName, TSerializerType serializerType, ISchHarnessLayoutDrawing document, bool provideStatusFeedback, bool asTemplate)
        {
            return SaveHarnessLayoutDrawing(document, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback, asTemplate);
        }

        public bool Load_HarnessLayoutDrawing_v50(string fileName, TSerializerType serializerType, ISchHarnessLayoutDrawing document, bool provideStatusFeedback)
        {
            return LoadHarnessLayoutDrawing(document, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback);
        }

        /// <summary>
        /// Library save and load always run without status feedback.
        /// </summary>
        public bool Save_HarnessLibrary_v50(string fileName, TSerializerType serializerType, ISchHarnessLibrary document)
        {
            return SaveHarnessLibraryFile(document, fileName, serializerType, TFileFormatVersion.FFV_V5, false);
        }

        public bool Load_HarnessLibrary_v50(string fileName, TSerializerType serializerType, ISchHarnessLibrary document)
        {
            return LoadHarnessLibraryFile(document, fileName, serializerType, TFileFormatVersion.FFV_V5, false);
        }
        #endregion

        #region Harness Components
        /// <summary>
        /// Returns null when the component could not be loaded, because CreateHarnessComponent
        /// passes null through.
        /// </summary>
        public ISchHarnessComponent CreateAndLoadHarnessComponentFromLibrary(string libReference, string libraryPath)
        {
            var schCmp = CreateAndLoadComponentFromLibrary(libReference, libraryPath);
            return CreateHarnessComponent(schCmp);
        }

        public ISchHarnessComponent CreateAndLoadHarnessComponent(TLibIdentifierKind libIdentifierKind, string libraryIdentifier,
                                                                  string designItemId, string designItemHrId)
        {
            var schCmp = CreateAndLoadComponent(libIdentifierKind, libraryIdentifier, designItemId, designItemHrId);
            return CreateHarnessComponent(schCmp);
        }

        public ISchComponent CreateAndLoadComponentFromHarnessLibrary(string libraryReference, string libraryPath)
        {
            // A library that does not exist in the virtual file system gives null without any
            // error message.
            if (!SchDataModel.Instance.Helper.VFS_FileExists(libraryPath))
                return null;

            // Load the source library if it's not already loaded and copy the component from it.
            string libraryFilePath = string.Empty;
            // Fills libraryFilePath by reference from the cache. It starts empty and is passed on
            // to LoadComponent as returned.
            SchDataModel.Instance.Helper.FileCache_CacheDDBLibraryDocumentModel(libraryPath, libraryReference, ref libraryFilePath);

            // The library is always read as binary V5.
            var schComponent = LoadComponent(libraryFilePath, libraryReference, TSerializerType.eSerializeBinary, TFileFormatVersion.FFV_V5);
            // The follow-up steps run in this order, and only on a component that actually loaded.
            schComponent?.ConvertLibraryData_OldToNew();
            schComponent?.SetCommentToLibRefIfNecessary();
            schComponent?.AddConfiguratorNameIfNecessary();

            return schComponent;
        }

        #endregion

        #region Helper funcs
        /// <summary>
        /// Null input gives null output. Otherwise the result is a newly created harness component
        /// holding a copy of the source data, not the source itself.
        /// </summary>
        private ISchHarnessComponent CreateHarnessComponent(ISchComponent schComponent)
        {
            if (schComponent == null)
            {
                return null;
            }
            var harnessComponent = ObjectsFactory.Instance.CreateObjectById(TObjectId.eHarnessComponent) as ISchHarnessComponent;
            // Source data should be copied to the destination object fully.
            schComponent.I_CopyTo_ForgetOriginal(harnessComponent);

            return harnessComponent;
        }
        #endregion
    }
}
