/*
 * Static pass-through helpers that read and write schematic sheets, libraries and ESD documents,
 * and import single components, through the singleton data-model importers and exporters. Sheet
 * and ESD reads go through SchDataModel2 and also return unique-id mapping infos. Library reads
 * and writes, sheet writes and component import go through SchDataModel. Most calls supply a fresh
 * SchDocumentEmptyLoadEventHandler, while component import passes null. Each call reduces the
 * outcome to a boolean, so callers never see the error text.
 */
using System.Collections.Generic;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Factories;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.ImportExport.EventHandlers;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.ImportExport;
using Melnotro.Sch.Interfaces.Objects;

namespace Melnotro.Sch.Core.DesignUtils;

public static class SchDataModelAccess
{
    public static bool ReadSchDoc(
        string schematicFilePath,
        out SchDataSheet dataSheet,
        RT_SchDataModel.TSerializerType argSerializerType,
        RT_SchDataModel.TFileFormatVersion argVersion,
        bool useCachedSheetIfPossible,
        IUniqueIdGeneratorsProvider uniqueIdGeneratorsProvider,
        string sheetUniqueIdFromProject,
        out IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos,
        IReuseBlockData reuseBlockData = null)
    {
        // Forwards every argument in the importer's own order. The out sheet and mapping infos
        // come straight from ImportSheet, and reuseBlockData stays null unless the caller supplies
        // it.
        return SchDataModel2.Instance.ImportSheet(
            schematicFilePath,
            argSerializerType,
            argVersion,
            new SchDocumentEmptyLoadEventHandler(),
            useCachedSheetIfPossible,
            uniqueIdGeneratorsProvider,
            sheetUniqueIdFromProject,
            out dataSheet,
            out uniqueIdMappingInfos,
            reuseBlockData);
    }

    public static bool ReadSchLib(string libraryFilePath, out SchDataLibrary dataLibrary,
        RT_SchDataModel.TSerializerType argSerializerType,
        RT_SchDataModel.TFileFormatVersion argVersion)
    {
        // The library object is created here with a null first argument and the eSchLib object id,
        // then filled in place by ImportObject. The out parameter therefore holds this instance
        // even when the import returns false.
        dataLibrary = new SchDataLibrary(null, Rt_Schematic.TObjectId.eSchLib);
        return SchDataModel.Instance.ImportObject(dataLibrary, libraryFilePath, argSerializerType, argVersion,
            new SchDocumentEmptyLoadEventHandler(), out string errors);
    }

    public static bool WriteSchLib(string libraryFilePath, ISchDataLibrary dataLibrary,
        RT_SchDataModel.TSerializerType argSerializerType,
        RT_SchDataModel.TFileFormatVersion argVersion)
    {
        // Libraries and sheets share the same ExportObject call, and only the object and path
        // differ.
        return SchDataModel.Instance.ExportObject(dataLibrary, libraryFilePath, argSerializerType, argVersion,
            new SchDocumentEmptyLoadEventHandler(), out string errors);
    }

    public static bool WriteSchDoc(string schematicFilePath, ISchDataSheet dataSheet,
        RT_SchDataModel.TSerializerType argSerializerType,
        RT_SchDataModel.TFileFormatVersion argVersion)
    {
        return SchDataModel.Instance.ExportObject(dataSheet, schematicFilePath, argSerializerType, argVersion,
            new SchDocumentEmptyLoadEventHandler(), out string errors);
    }

    public static bool ImportComponent(string libraryPath, string symbolName, out PartDefinition partDefinition)
    {
        partDefinition = null;
        // Always reads with the binary serializer and default file format, whatever the caller's
        // library file, and passes no load event handler.
        bool success = SchDataModel.Instance.ImportComponent(
            libraryPath,
            symbolName,
            RT_SchDataModel.TSerializerType.eSerializeBinary,
            RT_SchDataModel.TFileFormatVersion.eFileFormatDefault,
            null,
            out ISchDataComponent dataComponent,
            out string _);

        // A successful call that still yields a null component counts as failure, which leaves
        // partDefinition null as set above.
        if (success && dataComponent != null)
        {
            partDefinition = ModelBuilder.BuildPartDefinition(dataComponent, true);
            return true;
        }

        return false;
    }

    public static bool ReadEsdDocument(
        string schematicFilePath,
        out SchDataSheet dataSheet,
        RT_SchDataModel.TSerializerType argSerializerType,
        RT_SchDataModel.TFileFormatVersion argVersion,
        bool useCachedSheetIfPossible,
        IUniqueIdGeneratorsProvider uniqueIdGeneratorsProvider,
        string sheetUniqueIdFromProject,
        out IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos)
    {
        // Same argument flow as ReadSchDoc but through ImportEsdDocument, with no reuse-block data
        // parameter.
        return SchDataModel2.Instance.ImportEsdDocument(
            schematicFilePath,
            argSerializerType,
            argVersion,
            new SchDocumentEmptyLoadEventHandler(),
            useCachedSheetIfPossible,
            uniqueIdGeneratorsProvider,
            sheetUniqueIdFromProject,
            out dataSheet,
            out uniqueIdMappingInfos);
    }
}
