/*
 * Static helpers for schematic work. MakeCopy runs the copy visitor, and small lookups read the
 * sheet-number parameter and port locations. Other helpers turn harness connector geometry into an
 * output point, convert between port, pin, parameter and object-id enumerations, and build derived
 * ids by adding text suffixes. BuildSchematic checks the file, resolves its format, reads it
 * through the data model, migrates it and builds a SchematicBuilder, returning null at each
 * failure point. CleanupAfterSchematic is the matching teardown, and the last helpers test point
 * connectivity and grid alignment.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.FileFormats;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using Label = Melnotro.Sch.Core.Design.Label;

namespace Melnotro.Sch.Core.DesignUtils
{
    public static class SchematicUtils
    {
        /// <summary>
        /// Used only for debug messages when a schematic cannot be loaded.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Accept dispatches to the CopyVisitor overload for the object's concrete type, so the
        /// result has that type. It is null for a Parameter.
        /// </summary>
        public static SchematicObject MakeCopy(SchematicObject schObject)
        {
            var copyVisitor = new CopyVisitor();
            schObject.Accept(copyVisitor);
            return copyVisitor.GetObject();
        }
        
        /// <summary>
        /// Returns the first parameter named SheetNumber, matched without regard to case, or null
        /// if the sheet has none.
        /// </summary>
        public static ISchDataParameter GetSheetNumberParameter(ISchDataSheet sheetData)
        {
            foreach (var parameter in sheetData.GetObjects<ISchDataParameter>())
            {
                if ("SheetNumber".Equals(parameter.GetName(), StringComparison.OrdinalIgnoreCase))
                {
                    return parameter;
                }
            }

            return null;
        }

        /// <summary>
        /// Always returns two entries, in the order PortLocation1 then PortLocation2. Each
        /// coordinate pair is rebuilt as a Point and the side is kept alongside it.
        /// </summary>
        public static Tuple<Point, TLeftRightSide>[] GetPortLocations(ISchDataPort portData)
        {
            return new Tuple<Point, TLeftRightSide>[]
            {
                new Tuple<Point, TLeftRightSide>(
                    new Point(portData.PortLocation1.Item1.X, portData.PortLocation1.Item1.Y),
                    portData.PortLocation1.Item2),
                new Tuple<Point, TLeftRightSide>(
                    new Point(portData.PortLocation2.Item1.X, portData.PortLocation2.Item1.Y),
                    portData.PortLocation2.Item2)
            };
        }
        
        /// <summary>
        /// The output point is measured from the connector location. Left and right sides step down
        /// by the primary connection position, and right also adds the X size. Top and bottom step
        /// right by that position, and bottom also subtracts the Y size. For example, with location
        /// (100,200), position 30, X size 50 and Y size 40: left gives (100,170), right (150,170),
        /// top (130,200) and bottom (130,160). Any other side throws.
        /// </summary>
        public static Point GetHarnessConnectorOutputLocation(ISchDataHarnessConnector harnessConnectorData)
        {
            var connectorLocation = harnessConnectorData.GetLocation();
            var connectionPosition = harnessConnectorData.GetPrimaryConnectionPosition();
            var x = harnessConnectorData.GetXSize();
            var y = harnessConnectorData.GetYSize();
            Point harnessConnectorOutputLocation;
            switch (harnessConnectorData.GetSide())
            {
                case TLeftRightSide.eLeft:
                    harnessConnectorOutputLocation = new Point(connectorLocation.X,
                        connectorLocation.Y - connectionPosition);
                    break;
                case TLeftRightSide.eRightSide:
                    harnessConnectorOutputLocation = new Point(connectorLocation.X + x,
                        connectorLocation.Y - connectionPosition);
                    break;
                case TLeftRightSide.eTopSide:
                    harnessConnectorOutputLocation = new Point(connectorLocation.X + connectionPosition,
                        connectorLocation.Y);
                    break;
                case TLeftRightSide.eBottomSide:
                    harnessConnectorOutputLocation = new Point(connectorLocation.X + connectionPosition,
                        connectorLocation.Y - y);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        $"Unhandled value for harness connector side: {harnessConnectorData.GetSide()}");
            }

            return harnessConnectorOutputLocation;
        }
        
        /// <summary>
        /// When the port is connected to a harness, the result is eElectricIO whatever the IO
        /// value. Otherwise Unspecified maps to IO, Input to Input, Output to Power and
        /// Bidirectional to Output. Any other value throws.
        /// </summary>
        public static TPinElectrical ConvertToPinElectrical(this TPortIO valueToConvert, bool isConnectedToHarness)
        {
            var pinElectrical = TPinElectrical.eElectricIO;
            if (isConnectedToHarness)
            {
                return pinElectrical;
            }
            
            switch (valueToConvert)
            {
                case TPortIO.ePortUnspecified:
                    pinElectrical = TPinElectrical.eElectricIO;
                    break;
                case TPortIO.ePortInput:
                    pinElectrical = TPinElectrical.eElectricInput;
                    break;
                case TPortIO.ePortOutput:
                    pinElectrical = TPinElectrical.eElectricPower;
                    break;
                case TPortIO.ePortBidirectional:
                    pinElectrical = TPinElectrical.eElectricOutput;
                    break;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for port IO type: {valueToConvert}");
            }
            
            return pinElectrical;
        }
        
        /// <summary>
        /// This reverses the non-harness mapping of ConvertToPinElectrical for its four results, so
        /// those four survive a round trip. Every other pin kind, including ones not listed here,
        /// falls back to ePortUnspecified and nothing throws.
        /// </summary>
        public static TPortIO PinElectricalToPortIo(TPinElectrical aPinElectrical)
        {
            TPortIO aPortIO = TPortIO.ePortUnspecified;

            switch (aPinElectrical)
            {
                case TPinElectrical.eElectricPower:
                    aPortIO = TPortIO.ePortOutput;
                    break;
                case TPinElectrical.eElectricOutput:
                    aPortIO = TPortIO.ePortBidirectional;
                    break;
                case TPinElectrical.eElectricInput:
                    aPortIO = TPortIO.ePortInput;
                    break;
                case TPinElectrical.eElectricIO:
                    aPortIO = TPortIO.ePortUnspecified;
                    break;
                case TPinElectrical.eElectricOpenCollector:
                    aPortIO = TPortIO.ePortUnspecified;
                    break;
                case TPinElectrical.eElectricHiZ:
                    aPortIO = TPortIO.ePortUnspecified;
                    break;
                case TPinElectrical.eEmitter:
                    aPortIO = TPortIO.ePortUnspecified;
                    break;
                case TPinElectrical.eElectricOpenEmitter:
                    aPortIO = TPortIO.ePortUnspecified;
                    break;
            }

            return aPortIO;
        }
        
        /// <summary>
        /// Only the float, boolean, date-time and string types are mapped. Any other parameter type
        /// throws.
        /// </summary>
        public static TParameterKind ConvertToParameterKind(TParameterType valueToConvert)
        {
            switch (valueToConvert)
            {
                case TParameterType.eParameterType_Float:
                    return TParameterKind.eParameterKind_Float;
                case TParameterType.eParameterType_Boolean:
                    return TParameterKind.eParameterKind_Boolean;
                case TParameterType.eDateTimeParameter:
                    return TParameterKind.eDateTime;
                case TParameterType.eParameterType_String:
                    return TParameterKind.eParameterKind_String;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for parameter type: {valueToConvert}");
            }
        }
        
        /// <summary>
        /// Only net, bus, signal harness and functional connection line are mapped. Any other
        /// connection type throws.
        /// </summary>
        public static TObjectId ConvertToObjectId(ConnectionType valueToConvert)
        {
            switch (valueToConvert)
            {
                case ConnectionType.eNet:
                    return TObjectId.eSCH_Net;
                case ConnectionType.eBus:
                    return TObjectId.eBus;
                case ConnectionType.eSignalHarness:
                    return TObjectId.eSignalHarness;
                case ConnectionType.eFunctionalConnectionLine:
                    return TObjectId.eFunctionalConnectionLine;
                default:
                    throw new ArgumentOutOfRangeException($"Unhandled value for connection type: {valueToConvert}");
            }
        }
        
        public static string GetIndexInAlphanumericForm(this int index)
        {
            // The result is whatever SchDataUtils.BuildPartName gives for this index with a second
            // argument of 0.
            return SchDataUtils.BuildPartName(index, 0);
        }

        public static Layer2Id NextId(this Layer2Id id)
        {
            // Builds the id from the id's text plus the suffix, so calling it twice adds the
            // suffix twice. IsNextId still recognises the result.
            return new Layer2Id(id + "_NEXTID_");
        }

        public static Layer2Id MixedId(Layer2Id id1, Layer2Id id2, Point location = default)
        {
            // The text joins both ids and the location with # and adds a suffix. For ids whose
            // text is A and B at (10,20), it gives A#B#10#20_MIXEDID_. With the default location,
            // the coordinates are 0#0.
            return new Layer2Id($"{id1}#{id2}#{location.X}#{location.Y}_MIXEDID_");
        }

        public static bool IsNextId(this Layer2Id id)
        {
            return id.ToString().EndsWith("_NEXTID_");
        }
        
        /// <summary>
        /// Returns null if the file is missing or empty, if its format is not recognized, or if
        /// reading fails; only the last two are logged. On success, the migration runs on the raw
        /// sheet data before the builder is built. The id mapping infos from the read are then
        /// attached to the builder's schematic data.
        /// </summary>
        public static SchematicBuilder BuildSchematic(
            string schFilePath, 
            IIdGeneratorsProvider idGeneratorsProvider, 
            string sheetUniqueIdFromProject,
            SchematicDataState state,
            bool useCachedSheetIfPossible = true,
            IReuseBlockData reuseBlockData = null)
        {
            if (!File.Exists(schFilePath) || FileHelper.GetFileSize(schFilePath) == 0)
            {
                // The document was probably not saved or does not exist.
                return null;
            }
            
            var fileKind = FileFormatUtils.GetFileKindFromFileName(schFilePath);
            // The file kind comes from the file name and is mapped to a serializer type and format
            // version. A false result means the format is unrecognized.
            if (FileFormatUtils.GetSerializerTypeAndFileFormatVersionFromFileKind(fileKind, out TSerializerType serializerType, out TFileFormatVersion fileFormatVersion))
            {
                if (ReadDocument(schFilePath,
                        out var schDataSheet,
                        fileKind,
                        serializerType,
                        fileFormatVersion,
                        useCachedSheetIfPossible,
                        idGeneratorsProvider,
                        sheetUniqueIdFromProject,
                        out var uniqueIdMappingInfos,
                        reuseBlockData))
                {
                    MigrationUtils.PostReadModelMigration(schDataSheet);
                    var schematicBuilder = SchematicBuilder.Build(schFilePath, schDataSheet, idGeneratorsProvider.SchematicScopeGenerator, state);
                    schematicBuilder.GetSchematicData().UniqueIdMappingInfos = uniqueIdMappingInfos;

                    return schematicBuilder;
                }
                Logger.Debug("Issue with loaded Schematic Data {0}, SerializeType {1}, FileFormaVersion {2}" , schFilePath, serializerType.ToString(), fileFormatVersion.ToString());
                return null;
            }
            Logger.Debug("File format not recognized {0}", schFilePath);
            return null;
        }

        private static bool ReadDocument(string schFilePath, out SchDataSheet schDataSheet, TFileKind fileKind, TSerializerType serializerType, TFileFormatVersion fileFormatVersion, bool useCachedSheetIfPossible, IIdGeneratorsProvider idGeneratorsProvider, string sheetUniqueIdFromProject, out IReadOnlyList<UniqueIdMappingInfo> uniqueIdMappingInfos, IReuseBlockData reuseBlockData = null)
        {
            // Only the version-1 JSON electronics system design kind goes to ReadEsdDocument,
            // which does not receive reuseBlockData. Every other kind is read as a schematic
            // document.
            if (!fileKind.OneOf(TFileKind.ElectronicsSystemDesignDocument_Json_1))
            {
                return SchDataModelAccess.ReadSchDoc(schFilePath, out schDataSheet, serializerType, fileFormatVersion, useCachedSheetIfPossible, idGeneratorsProvider, sheetUniqueIdFromProject, out uniqueIdMappingInfos, reuseBlockData);
            }

            return SchDataModelAccess.ReadEsdDocument(schFilePath, out schDataSheet, serializerType, fileFormatVersion, useCachedSheetIfPossible, idGeneratorsProvider, sheetUniqueIdFromProject, out uniqueIdMappingInfos);
        }

        /// <summary>
        /// Removes the sheet from the shared data model cache, keyed by the schematic file path and
        /// the project file path. Unique ids are also cleaned up from the project unless cleanupIds
        /// is false.
        /// </summary>
        public static void CleanupAfterSchematic(this SchematicData schematic, ProjectData project, bool cleanupIds = true)
        {
            SchDataModel2.Instance.RemoveSheetFromCache(schematic.GetFilePath(), project.ProjectFilePath);
            if (cleanupIds)
            {
                project.CleanupUniqueIds(schematic);
            }
        }
        
        /// <summary>
        /// Determines whether two points are connected.
        /// </summary>
        /// <param name="p1">The first point.</param>
        /// <param name="p2">The second point.</param>
        /// <param name="schematic">The schematic data.</param>
        /// <returns><true/> if the two points are connected, <false/> otherwise.</returns>
        public static bool AreConnected(Point p1, Point p2, SchematicData schematic)
        {
            // The tolerance is read from the schematic's display system on each call.
            return p1.AreConnected(p2, schematic.GetDisplaySystem().GetConnectivityTolerance());
        }
        
        /// <summary>
        /// Checks whether a location point is on grid.
        /// </summary>
        /// <param name="location">The location point.</param>
        /// <param name="gridSize">The grid size.</param>
        /// <param name="maxDelta">The maximum delta. If the calculated grid difference is smaller
        /// than or equal to this value, <see langword="true" /> is returned.</param>
        /// <returns><see langword="true" /> if the location point is within the specified
        /// distance from some grid point; otherwise, <see langword="false" /> is returned.</returns>
        public static bool IsLocationOnGrid(Point location, int gridSize, int maxDelta)
        {
            // The magnitude of the remainder is the distance down to the grid line below, and
            // gridSize minus it is the distance up to the line above. Using the magnitude makes
            // negative coordinates behave the same. With grid 10 and maxDelta 2: 18 leaves 8, and
            // 10-8=2 is within range, so true. 15 leaves 5 either way, so false. -18 gives the
            // same result as 18.
            bool IsPointInGrid(int point)
            {
                var gridDif = Math.Abs(point % gridSize);
                return gridDif <= maxDelta || (gridSize - gridDif) <= maxDelta;
            }

            // A zero delta needs exact multiples on both axes. A gridSize of zero throws
            // DivideByZeroException on either path.
            if (maxDelta == 0)
            {
                return location.X % gridSize == 0 && location.Y % gridSize == 0;
            }
            
            return IsPointInGrid(location.X) && IsPointInGrid(location.Y);
        }
    }
}
