/*
 * Implements schematic save and load. It covers image export of sheets, components and single
 * objects through a metafile painter, and file save and load of sheets, libraries and system
 * design documents in format versions 4 and 5. It also round-trips components through a
 * memory-mapped file. Every image export reads a bounding rectangle, sizes a pixel rectangle from
 * it and maps one onto the other with SetVirtualRectOnRect before calling the export, so the
 * mapping is in place when drawing starts. Most file methods forward to SaveLoadUtilsBase with a
 * fixed format version, while the version-5 sheet and document loads go through SchDataModel2 and
 * show errors to the user.
 */
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.ImportExport;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Serialization;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Objects;
using Basic;
using CommonInterfaces;
using CommonInterfaces.Serialization;
using RT_CommonInterfaces;
using RT_SchDataModel;
using rt_basic;
using SCHInterfaces;
using System;
using System.Linq;

namespace Melnotro.Sch.Core.Utils
{
    /// <summary>
    /// Holds no fields; every method fetches what it needs, such as a painter from PainterFactory,
    /// on each call.
    /// </summary>
    public class SchSaveLoadUtils : SaveLoadUtils, ISchSaveLoadUtils
    {
        #region ISchSaveLoadUtils implementation

        #region Save methods

        public bool Save_SheetFile_Svg(string fileName, ISheet sheet)
        {
            var painter = PainterFactory.Instance.GetMetafilePainter();

            ((Rt_Schematic.ISch_Sheet)sheet).OptimizeUseOfPolylines();
            // The sheet was just cast to ISch_Sheet for polyline optimization, so a sheet of
            // another type throws InvalidCastException before any bounds are read.
            var icoordrect = sheet.GetState_OwnBoundingRectangle();
            // Pixel size is the bounds' extent times 1e-05, rounded. A sheet spanning 1,500,000 by
            // 1,000,000 coordinate units becomes 15 by 10, and Abs keeps it positive whichever
            // corner comes first.
            var virtualResolutionRect = new TRect
            {
                Left = 0,
                Top = 0,
                Right = (int)Math.Round(Math.Abs(icoordrect.x1 - icoordrect.x2) * 1e-05),
                Bottom = (int)Math.Round(Math.Abs(icoordrect.y1 - icoordrect.y2) * 1e-05)
            };


            // Maps the whole pixel rectangle onto the sheet's bounds, so the export covers exactly
            // the sheet's own bounding rectangle.
            painter.SetVirtualRectOnRect(virtualResolutionRect, icoordrect.x1, icoordrect.y1, icoordrect.x2,
                    icoordrect.y2);
            painter.Export_ToSvg(sheet, fileName);
            return true;
        }

        /// <summary>
        /// Same steps as Save_SheetFile_Svg, differing only in calling Export_ToMvSvg.
        /// </summary>
        public bool Save_SheetFile_MvSvg(string fileName, ISheet sheet)
        {
            var painter = PainterFactory.Instance.GetMetafilePainter();

            ((Rt_Schematic.ISch_Sheet)sheet).OptimizeUseOfPolylines();
            var icoordrect = sheet.GetState_OwnBoundingRectangle();
            var virtualResolutionRect = new TRect
            {
                Left = 0,
                Top = 0,
                Right = (int)Math.Round(Math.Abs(icoordrect.x1 - icoordrect.x2) * 1e-05),
                Bottom = (int)Math.Round(Math.Abs(icoordrect.y1 - icoordrect.y2) * 1e-05)
            };


            painter.SetVirtualRectOnRect(virtualResolutionRect, icoordrect.x1, icoordrect.y1, icoordrect.x2,
                    icoordrect.y2);
            painter.Export_ToMvSvg(sheet, fileName);
            return true;
        }

        /// <summary>
        /// Width and height are passed as null, so the size comes from the component's painting
        /// bounds.
        /// </summary>
        public bool Save_Component_Svg(string fileName, ISchComponent component)
        {
            return Save_Component(component, null, null, painter =>
            {
                painter.Export_ToSvg(component, fileName);
            });
        }

        public bool Save_Component_Png(string fileName, ISchComponent component)
        {
            return Save_Component(component, null, null, painter =>
            {
                painter.Export_ToPng(component, fileName);
            });
        }

        /// <summary>
        /// The given width and height become the pixel rectangle as they are, with none of the
        /// aspect-ratio fitting that Save_Object_Png applies.
        /// </summary>
        public bool Save_Component_Png(string fileName, ISchComponent component, int width, int height)
        {
            return Save_Component(component, width, height, painter =>
            {
                painter.Export_ToPng(component, fileName);
            });
        }

        public bool Save_Object_Png(string fileName, IGraphicalObject obj, int width, int height)
        {
            var icoordrect = obj.GetState_OwnBoundingRectangle();
            var objWidth = Math.Abs(icoordrect.x1 - icoordrect.x2);
            var objHeight = Math.Abs(icoordrect.y1 - icoordrect.y2);

            // With both sizes positive, the object is scaled to fit inside them while keeping its
            // aspect ratio. A 400 by 200 object asked for 100 by 100 gets resize = min(0.25, 0.5)
            // = 0.25, giving 100 by 50. If either size is zero or negative, the bounds scaled by
            // 0.0001 are used instead.
            if (width > 0 && height > 0)
            {
                var resize = Math.Min(width / (double)objWidth, height / (double)objHeight);

                width = (int)Math.Round(resize * objWidth);
                height = (int)Math.Round(resize * objHeight);
            }
            else
            {
                width = (int)Math.Round(objWidth * 0.0001);
                height = (int)Math.Round(objHeight * 0.0001);
            }

            var virtualResolutionRect = new TRect
            {
                Left = 0,
                Top = 0,
                Right = width,
                Bottom = height
            };

            var painter = PainterFactory.Instance.GetMetafilePainter();
            painter.SetVirtualRectOnRect(virtualResolutionRect, icoordrect.x1, icoordrect.y1, icoordrect.x2, icoordrect.y2);
            painter.Export_ToPng(obj, fileName);

            return true;
        }

        /// <summary>
        /// Version-4 sheet saves never write a template; only the version-5 overload passes
        /// asTemplate through.
        /// </summary>
        public bool Save_SheetFile_v40(string fileName, TSerializerType serializerType, ISheet sheet, bool provideStatusFeedback)
        {
            return SaveLoadUtilsBase.SaveSheetFile(sheet, fileName, serializerType, TFileFormatVersion.FFV_V4, provideStatusFeedback, asTemplate: false);
        }

        public bool Save_SheetFile_v50(string fileName, TSerializerType serializerType, ISheet sheet, bool provideStatusFeedback, bool asTemplate)
        {
            return SaveLoadUtilsBase.SaveSheetFile(sheet, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback, asTemplate);
        }

        public bool Save_LibraryFile_v40(string fileName, TSerializerType serializerType, ISchLib schLib)
        {
            return SaveLoadUtilsBase.SaveLibraryFile(schLib, fileName, serializerType, TFileFormatVersion.FFV_V4);
        }

        public bool Save_LibraryFile_v50(string fileName, TSerializerType serializerType, ISchLib schLib)
        {
            return SaveLoadUtilsBase.SaveLibraryFile(schLib, fileName, serializerType, TFileFormatVersion.FFV_V5);
        }

        #endregion Save methods

        #region Load methods

        public ISchComponent Load_Component_v40(string libraryFilePath, string libraryReference, TSerializerType serializerType)
        {
            return (ISchComponent)SaveLoadUtilsBase.LoadComponent(libraryFilePath, libraryReference, serializerType, TFileFormatVersion.FFV_V4);
        }

        public ISchComponent Load_Component_v50(string libraryFilePath, string libraryReference, TSerializerType serializerType)
        {
            return (ISchComponent)SaveLoadUtilsBase.LoadComponent(libraryFilePath, libraryReference, serializerType, TFileFormatVersion.FFV_V5);
        }

        public bool Load_LibraryFile_v40(string fileName, TSerializerType serializerType, ISchLib schLib)
        {
            return SaveLoadUtilsBase.LoadLibraryFile(schLib, fileName, serializerType, TFileFormatVersion.FFV_V4);
        }

        public bool Load_LibraryFile_v50(string fileName, TSerializerType serializerType, ISchLib schLib)
        {
            return SaveLoadUtilsBase.LoadLibraryFile(schLib, fileName, serializerType, TFileFormatVersion.FFV_V5);
        }

        public bool Load_SheetFile_v40(string fileName, TSerializerType serializerType, ISheet sheet, bool provideStatusFeedback)
        {
            return SaveLoadUtilsBase.LoadSheetFile(sheet, fileName, serializerType, TFileFormatVersion.FFV_V4, provideStatusFeedback);
        }

        /// <summary>
        /// Unlike the version-4 load, this imports through SchDataModel2 with a load event handler
        /// built from provideStatusFeedback. A failure shows the importer's report and returns
        /// false. Only a successful load refreshes the sheet's environment variables.
        /// </summary>
        public bool Load_SheetFile_v50(string fileName, TSerializerType serializerType, ISheet sheet, bool provideStatusFeedback)
        {
            var reportStr = string.Empty;
            var success = SchDataModel2.Instance.ImportSheet(sheet, fileName, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(provideStatusFeedback), out reportStr);
            if (!success)
            {
                DXP.Utils.ShowError($"Load file error: {reportStr}");
                return false;
            }
            sheet.UpdateEnvironmentVariables();
            return true;
        }

        public void Load_SheetFile_Corrupted(string fileName, ISheet sheet)
        {
            // When sheet is not an IDataObjectOwner, or its data object is not a SchDataSheet,
            // null is passed on as the target.
            SchDataModel.Instance.ImportSheetCorrupted(((sheet as IDataObjectOwner)?.GetDataObject() as SchDataSheet), fileName);
        }
        #endregion Load methods
        #endregion ISchSaveLoadUtils implementation

        #region Others

        /// <summary>
        /// Shared by the component exports. Bounds come from BrPainting.Calculate on the component
        /// rather than from its own bounding rectangle. A null width or height falls back to that
        /// extent times 0.0001, so 250,000 units becomes 25. The export delegate runs only after
        /// the mapping is set, and true is returned whenever nothing throws.
        /// </summary>
        private bool Save_Component(ISchComponent component, int? width, int? height, Action<ISCHPainter> exportComponent)
        {
            var painter = PainterFactory.Instance.GetMetafilePainter();

            var brPainting = new BrPainting((IGraphicalObject)component);
            var icoordrect = brPainting.Calculate();

            var virtualResolutionRect = new rt_basic.TRect
            {
                Left = 0,
                Top = 0,
                Right = width ?? (int)Math.Round(Math.Abs(icoordrect.x1 - icoordrect.x2) * 0.0001),
                Bottom = height ?? (int)Math.Round(Math.Abs(icoordrect.y1 - icoordrect.y2) * 0.0001)
            };

            painter.SetVirtualRectOnRect(virtualResolutionRect, icoordrect.x1, icoordrect.y1, icoordrect.x2,
                icoordrect.y2);
            exportComponent(painter);

            return true;
        }

        public IMemoryMappedFile SaveComponentToMemoryFile(ISchComponent component)
        {
            // Serializes the component's data object with the version-5 component exporter into a
            // new ASCII memory file. Flush runs after the exporter finishes and before MemoryFile
            // is handed back.
            var singleThreadMemoryMappedFile = new SchDataSerializerParamAsciiMemoryFile(null, 0xFF00);
            new SchDataExporterComponentV5((ISchDataComponent)component.GetSchDataObject(), singleThreadMemoryMappedFile).Run();
            singleThreadMemoryMappedFile.Flush();
            return singleThreadMemoryMappedFile.MemoryFile;
        }

        /// <summary>
        /// Wraps each data object in the list in an engine object and applies its data in version-5
        /// form. The entry for the component's own data object reuses the passed component instead
        /// of creating a second wrapper for it.
        /// </summary>
        private void ProcessLoadedList(SchDataObjectList list, ISchComponent component)
        {
            for (int it = 0; it < list.Count(); it++)
            {
                SchContainedObject so;
                if (list.Get(it) == component.GetSchDataObject())
                {
                    so = (SchContainedObject)component;
                }
                else
                {
                    so = (SchContainedObject)Melnotro.Sch.DataModel.EngineObjects.BaseObjects.ObjectsFactory.Instance.CreateObjectByDataObject(list.Get(it), Rt_Schematic.TUnitSystem.eMetric);
                }
                so.ApplyDataObject(TFileFormatVersion.FFV_V5);
            }
        }

        private void ProcessComponentLoaded(ISchComponent component)
        {
            // The component's data container fills two save lists. Both are processed, the first
            // then the second, so every collected object gets its data applied.
            var listForSave1 = new SchDataObjectList();
            var listForSave2 = new SchDataObjectList();
            ((ISchDataContainer)(ISchDataComponent)component.GetSchDataObject()).AddToListForSave(listForSave1, listForSave2);

            ProcessLoadedList(listForSave1, component);
            ProcessLoadedList(listForSave2, component);
        }

        /// <summary>
        /// Reverse of SaveComponentToMemoryFile. An empty component data object is created from the
        /// component type id and filled by the version-5 importer. It is then wrapped in an engine
        /// component, and its contained objects get their data applied through
        /// ProcessComponentLoaded. The wrapper around the file is disposed when the method returns,
        /// after the component is built.
        /// </summary>
        public ISchComponent LoadComponentFromMemoryFile(IMemoryMappedFile file)
        {
            var schDataObject = FileFormatUtils.CreateObjectByBinaryCode((int)Rt_Schematic.TObjectId.eSchComponent, Rt_Schematic.TUnitSystem.eMetric);
            using (var memoryFileWrapper = new MemoryFileWrapper(file))
            {
                new SchDataImporterComponentV5((ISchDataComponent)schDataObject, new SchDataSerializerParamAsciiMemoryFile(memoryFileWrapper, 0)).Run();
                var component = ObjectsFactory.Instance.CreateObjectByDataObject(schDataObject, Rt_Schematic.TUnitSystem.eMetric) as ISchComponent;
                ProcessComponentLoaded(component);
                return component;
            }
        }
        public bool Save_ElectronicsSystemDesignDocumentFile_v50(string fileName, RT_SchDataModel.TSerializerType serializerType, ISchElectronicsSystemDesignDocument esdDocument, bool provideStatusFeedback, bool asTemplate)
        {
            // Same forwarding as the version-5 sheet save, applied to an electronics system design
            // document.
            return SaveLoadUtilsBase.SaveElectronicsSystemDesignDocumentFile(esdDocument, fileName, serializerType, TFileFormatVersion.FFV_V5, provideStatusFeedback, asTemplate);
        }

        /// <summary>
        /// Mirrors Load_SheetFile_v50 for a system design document: a failed import shows the
        /// report and returns false, and a successful one refreshes the document's environment
        /// variables.
        /// </summary>
        public bool Load_ElectronicsSystemDesignDocumentFile_v50(string fileName, RT_SchDataModel.TSerializerType serializerType, ISchElectronicsSystemDesignDocument esdDocument, bool provideStatusFeedback)
        {
            var reportStr = string.Empty;
            var success = SchDataModel2.Instance.ImportEsdDocument(esdDocument, fileName, serializerType, TFileFormatVersion.FFV_V5, new SchSheetV5LoadEventHandler(provideStatusFeedback), out reportStr);
            if (!success)
            {
                DXP.Utils.ShowError($"Load file error: {reportStr}");
                return false;
            }
            esdDocument.UpdateEnvironmentVariables();
            return true;
        }

        #endregion Others
    }
}
