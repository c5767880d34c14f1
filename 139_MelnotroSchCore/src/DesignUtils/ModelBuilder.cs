/*
 * Turns layer-1 schematic data objects into core model objects (wires, parts, ports, sheet
 * symbols, reuse blocks and more) and applies them to one SchematicData as add and delete
 * commands. The work happens inside a transaction. StartTransaction creates the CommandExecutor
 * that every Add and Remove call feeds. FinishTransaction then runs the auto-connector, cleans up
 * empty connections, updates the schematic's collectors, swaps in the new connection linker, runs
 * the scrap compile and reports the affected objects. Three pieces of state span the transaction:
 * the set of auto-connect ids, the schematicChanged flag, and the pending reuse and managed-sheet
 * update collections, which TakeOngoingProjectContentChanges drains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.Attributes;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Iterator;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Commands;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model.ScrapCompile;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Interfaces;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.ElectronicsSystemDesign;
using Melnotro.Sch.Layer2Base;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Editor.Interfaces;
using Melnotro.Sch.Layer2Base.Extensions;
using Melnotro.Sch.Layer2Base.Model;
using Melnotro.Sch.Layer2Base.Utils;
using NLog;
using RT_SchDataModel;
using SCHInterfaces;

// Disabling all warnings due to having both of these projects in transition to full nullability
#pragma warning disable CS8601, CS8602, CS8603, CS8604, CS8619, CS8625
namespace Melnotro.Sch.Core.DesignUtils;

//----------------------------------------------------------------------------
//-  ModelBuilder : -----------------------------------------------------------
//----------------------------------------------------------------------------
public class ModelBuilder
{
    private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

    private static readonly IProjectScopeObjectsCollector EmptyProjectCollector = new EmptyProjectScopeObjectsCollector();

    /// <summary>
    /// Ids that the auto-connector and the cleanup steps treat as active in the current
    /// transaction. The executor fills it through the RegisterAutoConnectObject callback,
    /// StartTransaction clears it, and every FinishTransaction predicate tests membership here.
    /// </summary>
    private readonly HashSet<Layer2Id> autoConnectObjects = new();
    /// <summary>
    /// Within this class it is only ever OR-ed with DetectProjectStructureChange in
    /// FinishTransaction and is never cleared, so a caller that reads it must reset it itself.
    /// </summary>
    public bool PossibleProjectStructureChange { get; set; }

    /// <summary>
    /// One-shot flags indexed by the integer value of Rt_Schematic.TObjectId. DocumentBuild and
    /// CopyState set them, and IsAllowedToRefreshConnectionModel reads and clears them. An id whose
    /// integer value falls outside the array's range throws IndexOutOfRangeException.
    /// </summary>
    private readonly bool[] objectType2ModelRefresh = new bool[115];

    private readonly SchematicData schematic;
    private readonly ObjectsAutoConnector autoConnector;

    public static void Init()
    {
    }

    /// <summary>
    /// The auto-connector is sized from the sheet dimensions, display system and data bounding box,
    /// and is then seeded with the points of every object already on the schematic. Later
    /// connection runs therefore start from the current geometry rather than an empty index.
    /// </summary>
    public ModelBuilder(SchematicData schematicData, Box2 dataBBox)
    {
        this.schematic = schematicData;

        autoConnector = new ObjectsAutoConnector(
            schematic.GetDocumentType(),
            schematic.SheetSizeX,
            schematic.SheetSizeY,
            schematic.GetDisplaySystem(),
            dataBBox,
            ConnectionsArrays.ConnectionsArraysManagerFactory.CreateManager(schematic));
        autoConnector.CollectPoints(schematicData.GetObjects());
    }

    /// <summary>
    /// Chooses the pin class by visibility. A visible pin, or any pin when showHiddenPins is true,
    /// becomes a plain Pin. A hidden pin with showHiddenPins false becomes a HiddenPin that carries
    /// its hidden net name. Both kinds keep the layer-1 pin data.
    /// </summary>
    private static Pin CreatePin(Layer2Id pinId, bool showHiddenPins, ISchDataPin pinData)
    {
        Pin pin;

        if (showHiddenPins || !pinData.GetIsHidden())
        {
            // Standard pin cases
            pin = new Pin(pinId);
        }
        else
        {
            // The case with a hidden pin
            pin = new HiddenPin(pinId, pinData.GetHiddenNetName());
        }

        pin.SetSchData(pinData);
        return pin;
    }
            
    /// <summary>
    /// Shared path for nets, buses, harnesses and functional lines. The segments are built first.
    /// If they cannot be built, the new object is dropped, but the delete still runs when
    /// deleteExisting is set or when the current object under this id is an IConnectionEmpty. The
    /// delete is issued before the add because the new object reuses the same id.
    /// </summary>
    private void AddConnection<T>(Connection connection, ISchDataWire wireData, Layer2Id id, bool deleteExisting) where T : Connection
    {
        if (!CreateConnectionSegments(connection, wireData))
        {
            // Nulling the local skips the add below while still letting the removal step run, so
            // an update to zero vertices can still clear an old empty connection.
            connection = null;
        }

        // Always remove empty connections.
        if (deleteExisting ||
            this.schematic.GetObject(id) is IConnectionEmpty)
        {
            Remove<T>(id);
        }

        if (connection != null)
        {
            connection.SetSchData(wireData);
            Execute(CommandsFactory.Instance.GetAddCommand(connection));
        }
    }

    public void AddNet(ISchDataWire wireData, Layer2Id id, bool deleteExisting)
    {
        AddConnection<Net>(new Net(id), wireData, id, deleteExisting);
    }
            
    /// <summary>
    /// With deleteExisting, the delete is typed as SchematicObject rather than the concrete class,
    /// so one helper serves every plain graphical object type.
    /// </summary>
    private void AddBaseObject(SchematicDataObject schematicDataObject, ISchDataGraphicalObject graphicalObject, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<SchematicObject>(id);
        }
        schematicDataObject.SetSchData(graphicalObject);
        Execute(CommandsFactory.Instance.GetAddCommand(schematicDataObject));
    }
            
    public void AddPolygon(ISchDataPolygon polygonData, Layer2Id id, bool deleteExisting) 
    {
        AddBaseObject(new Polygon(id), polygonData, id, deleteExisting);
    }

    public void AddBaseObject(ISchDataGraphicalObject graphicalObject, Layer2Id id, bool deleteExisting) 
    {
        AddBaseObject(new BaseObject(id), graphicalObject, id, deleteExisting);
    }

    public void AddTextFrame(ISchDataTextFrame textFrameData, Layer2Id id, bool deleteExisting) 
    {
        AddBaseObject(new TextFrame(id), textFrameData, id, deleteExisting);
    }

    /// <summary>
    /// The delete command is typed by the generic argument. When the runtime type under the id is
    /// not known in advance, use RemoveObject instead.
    /// </summary>
    public void Remove<T>(Layer2Id id) where T : CoreObject
    {
        Execute(CommandsFactory.Instance.GetDeleteCommand<T>(id));
    }

    /// <summary>
    /// Resolves the concrete type from the object currently held under the id. If no core object
    /// exists there, no command is executed.
    /// </summary>
    public void RemoveObject(Layer2Id id)
    {
        Type type = schematic.GetCoreObject(id)?.GetType();
        if (type != null)
        {
            Execute(CommandsFactory.Instance.GetDeleteCommand(type, id));
        }
    }
            
    public void AddBus(ISchDataBus busData, Layer2Id id, bool deleteExisting)
    {
        AddConnection<Bus>(new Bus(id), busData, id, deleteExisting);
    }
            
    public void AddSignalHarness(ISchDataSignalHarness signalHarnessData, Layer2Id id, bool deleteExisting)
    {
        AddConnection<SignalHarness>(new SignalHarness(id), signalHarnessData, id, deleteExisting);
    }
            
    /// <summary>
    /// Takes the path from one of two sources depending on the schematic state. During Load the
    /// points come from the owning IWire, and a non-wire owner or a wire with zero vertices fails.
    /// Otherwise the points come from the data's own vertex list, and null data or an empty list
    /// fails. A false result makes AddConnection skip the add.
    /// </summary>
    private bool CreateConnectionSegments(Connection connection, ISchDataWire wireData)
    {
        if (schematic.State == Sch.Interfaces.Design.SchematicDataState.Load)
        {
            if (wireData?.GetOwner() is IWire owner)
            {
                if (owner.GetState_VerticesCount() == 0)
                {
                    return false;
                }
                connection.SetPath(owner.GetPoints());
            }
            else
            {
                return false;
            }
        }
        else
        {
            ISchDataVertices vertices = wireData?.GetVertices();
            if (vertices == null || vertices.Count() == 0)
            {
                return false;
            }
            connection.SetPath(vertices.GetPoints());
        }
        return true;
    }

    /// <summary>
    /// The endpoint ids are chained from the entry id: endpoint1 gets NextId(id) and endpoint2 gets
    /// NextId of endpoint1. Endpoint1 sits at the data location, which is also the entry's
    /// location, and endpoint2 sits at the corner.
    /// </summary>
    public void AddBusEntry(ISchDataBusEntry busEntryData, Layer2Id id, bool deleteExisting) 
    {
        if (deleteExisting)
        {
            Remove<BusEntry>(id);
        }

        if (busEntryData != null)
        {
            // New Bus Entry will have endpoints self-generated IDs
            BusEntryEndpoint endpoint1 = new BusEntryEndpoint(SchematicUtils.NextId(id))
            {
                Location = busEntryData.GetLocation().ToPoint()
            };

            BusEntryEndpoint endpoint2 = new BusEntryEndpoint(SchematicUtils.NextId(endpoint1.Id))
            {
                Location = busEntryData.GetCorner().ToPoint()
            };

            BusEntry busEntry = new BusEntry(id, endpoint1, endpoint2)
            {
                Location = busEntryData.GetLocation().ToPoint()
            };

            busEntry.SetSchData(busEntryData);
            Execute(CommandsFactory.Instance.GetAddCommand(busEntry));
        }
    }

    /// <summary>
    /// Passing Layer2Id.Empty makes the overload below generate a fresh id.
    /// </summary>
    public static PartDefinition BuildPartDefinition(ISchDataComponent componentData, bool fixUniqueIds)
    {
        return BuildPartDefinition(componentData, Layer2Id.Empty, fixUniqueIds);
    }
    /// <summary>
    /// Builds a part definition from every pin child of the component, with no filtering by part id
    /// or display mode. With fixUniqueIds, the component takes the id string and its previous id is
    /// reset. Each handled child then receives a new generated id before the pins are read, so the
    /// Pin ids match the freshly assigned child ids.
    /// </summary>
    public static PartDefinition BuildPartDefinition(ISchDataComponent componentData, Layer2Id id, bool fixUniqueIds) 
    {
        if (id == Layer2Id.Empty)
        {
            id = Layer2Id.Create();
        }

        if (fixUniqueIds)
        {
            componentData.SetUniqueId(id.ToString());
            
            if (componentData is IKeepPreviousUniqueId keepPrevious)
            {
                keepPrevious.ResetUniqueIdPrevious();
            }
            
            foreach (ISchDataObject child in Layer1Utils.GetAllHandledChildrenOfSchData(componentData))
            {
                child.SetUniqueId(Layer2Id.Create().ToString());
            }
        }

        IEnumerable<ISchDataPin> displayedPins = Layer1Utils.GetObjects<ISchDataPin>(componentData);

        bool hidden = componentData.GetShowHiddenPins();
        List<Pin> pins = new List<Pin>();

        foreach (ISchDataPin pinData in displayedPins)
        {
            pins.Add(CreatePin(new Layer2Id(pinData.GetUniqueId()), hidden, pinData));
        }

        return new PartDefinition(id, componentData, pins);
    }

    /// <summary>
    /// The delete runs even when componentData is null. It targets the previous unique id when the
    /// data still records one, so a component whose id changed removes the model object filed under
    /// its old id.
    /// </summary>
    public void AddPart(ISchDataComponent componentData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<Part>(GetIdToUseDuringRemoval(componentData, id));
        }

        if (componentData == null)
        {
            return;
        }

        List<Pin> pins = new List<Pin>();
            
        IEnumerable<ISchDataPin> filteredPins;
        IEnumerable<ISchDataPin> displayedPins;

        // A pin is kept when it belongs to the current part or to part 0 (shared by all parts),
        // and when it is either visible or hidden with a non-null hidden net name. Example: with
        // current part 2, pins owned by 2 or 0 pass and pins owned by 1 are dropped. A hidden pin
        // with no net name is dropped.
        if (componentData.GetDisplayModeCount() <= 1)
        {
            filteredPins = Layer1Utils.GetObjects<ISchDataPin>(componentData,
                x => ((x.GetOwnerPartId() == componentData.GetCurrentPartID() || x.GetOwnerPartId() == 0) && 
                      (!x.GetIsHidden() || x.GetHiddenNetName() != null)));
        }
        else
        {
            // With more than one display mode, a pin must also belong to the component's current
            // display mode, on top of the part and visibility rules above.
            filteredPins = Layer1Utils.GetObjects<ISchDataPin>(componentData,
                x => x.GetOwnerPartDisplayMode() == componentData.GetDisplayMode() &&
                     ((x.GetOwnerPartId() == componentData.GetCurrentPartID() || x.GetOwnerPartId() == 0) &&
                      (!x.GetIsHidden() || x.GetHiddenNetName() != null)));
        }

        displayedPins = filteredPins;
        bool hidden = componentData.GetShowHiddenPins();

        foreach (ISchDataPin pinData in displayedPins)
        {
            pins.Add(CreatePin(new Layer2Id(pinData.GetUniqueId()), hidden, pinData));
        }

        // The location is read through the graphical-object interface, so componentData must also
        // implement ISchDataGraphicalObject or the cast throws.
        Part part = new Part(id, componentData, pins)
        {
            Location = ((ISchDataGraphicalObject)componentData).GetLocation().ToPoint()
        };
        Execute(CommandsFactory.Instance.GetAddCommand(part));
    }

    /// <summary>
    /// A port gets two pins, one from each of the first two entries returned by GetPortLocations,
    /// so that call must return at least two locations. The ids chain as id, then NextId(id) for
    /// pin1, then NextId(pin1.Id) for pin2. Both pins take the port name as designator, or an empty
    /// string when the name is null.
    /// </summary>
    public void AddPort(ISchDataPort portData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<Port>(id);
        }
               
        if (portData != null)
        {
            var locations = SchematicUtils.GetPortLocations(portData);
            PinBase pin1 = new PinBase(SchematicUtils.NextId(id))
            {
                Location = locations[0].Item1,
                Designator = portData.GetName() ?? string.Empty,
                Orientation = locations[0].Item2
            };
            PinBase pin2 = new PinBase(SchematicUtils.NextId(pin1.Id))
            {
                Location = locations[1].Item1,
                Designator = portData.GetName() ?? string.Empty,
                Orientation = locations[1].Item2
            };
            Port port = new Port(id, portData.GetHarnessType() ?? string.Empty, pin1, pin2)
            {
                Location = portData.GetLocation().ToPoint()
            };
            port.SetSchData(portData);
            Execute(CommandsFactory.Instance.GetAddCommand(port));
        }
    }

    /// <summary>
    /// A power object has a single pin at its own location. The pin's orientation is the opposite
    /// of the data orientation, and its designator is the power text.
    /// </summary>
    public void AddPowerObject(ISchDataPower powerData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<PowerObject>(id);
        }

        if (powerData != null)
        {
            Point location = powerData.GetLocation().ToPoint();
            PinBase powerPin = new PinBase(SchematicUtils.NextId(id))
            {
                Location = location,
                Designator = powerData.GetText() ?? String.Empty,
                Orientation = powerData.GetOrientation().Convert().Opposite()
            };
            PowerObject power = new PowerObject(id, powerPin)
            {
                Location = location
            };
            power.SetSchData(powerData);

            Execute(CommandsFactory.Instance.GetAddCommand(power));
        }
    }

    /// <summary>
    /// Same construction as a power object: one ghost pin at the connector location, with the
    /// orientation reversed and the text as designator.
    /// </summary>
    public void AddCrossSheetConnector(ISchDataCrossSheetConnector crossSheetData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<CrossSheetConnector>(id);
        }

        if (crossSheetData != null)
        {
            Point location = crossSheetData.GetLocation().ToPoint();
            PinBase pinGhost = new PinBase(SchematicUtils.NextId(id))
            {
                Location = location,
                Designator = crossSheetData.GetText() ?? String.Empty,
                Orientation = crossSheetData.GetOrientation().Convert().Opposite()
            };
            CrossSheetConnector cross = new CrossSheetConnector(id, pinGhost)
            {
                Location = location
            };
            cross.SetSchData(crossSheetData);

            Execute(CommandsFactory.Instance.GetAddCommand(cross));
        }
    }

    /// <summary>
    /// A collapsed blanket goes through AddBaseObject, which issues its own SchematicObject-typed
    /// delete when deleteExisting is true. An expanded blanket is added only with four or more
    /// vertices. With fewer, any existing object is still removed but nothing replaces it.
    /// </summary>
    public void AddBlanket(ISchDataBlanket blanketData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<Blanket>(id);
        }

        if (blanketData == null)
        {
            return;
        }

        if (blanketData.GetCollapsed())
        {
            AddBaseObject(new BlanketCollapsed(id), blanketData, id, deleteExisting);
            return;
        }

        // Polygon may have 3 points if self-intersecting, but has only 2 unique points
        var blanketDataVertices = blanketData.GetVertices();
        if (blanketDataVertices.Count() >= 4)
        {
            List<Point> points = new List<Point>();
            for (int i = 0; i < blanketDataVertices.Count(); i++)
            {
                // Vertex positions in the data are read with 1-based indexes, so i runs from 0 to
                // Count-1 while GetLocation receives 1 to Count.
                points.Add(blanketDataVertices.GetLocation(i + 1).ToPoint());
            }
            
            Blanket blanket = new Blanket(id, points)
            {
                Location = blanketData.GetLocation().ToPoint()
            };
            blanket.SetSchData(blanketData);
            Execute(CommandsFactory.Instance.GetAddCommand(blanket));
        }
    }

    public void AddCompileMask(ISchDataCompileMask compileMaskData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<CompileMask>(id);
        }

        if (compileMaskData == null)
        {
            return;
        }

        Point corner = compileMaskData.GetCorner().ToPoint();
        // The box is built from the location and the corner. The collapsed and expanded variants
        // both use it.
        Box2 bbox = new Box2(compileMaskData.GetLocation().ToPoint(), corner);

        if (compileMaskData.GetCollapsed())
        {
            AddBaseObject(new CompileMaskCollapsed(id, bbox), compileMaskData, id, deleteExisting);
            return;
        }

        CompileMask compileMask = new CompileMask(id, bbox)
        {
            Location = compileMaskData.GetLocation().ToPoint()
        };
        compileMask.SetSchData(compileMaskData);
        Execute(CommandsFactory.Instance.GetAddCommand(compileMask));
    }

    /// <summary>
    /// The connector's output takes the id NextId(id) and shares the connector's own data. Each
    /// entry keeps the unique id stored in its data, so entries stay addressable across rebuilds.
    /// </summary>
    public void AddHarnessConnector(ISchDataHarnessConnector harnessConnectorData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<HarnessConnector>(id);
        }
                
        if (harnessConnectorData != null)
        {
            HarnessConnectorOutput output = new HarnessConnectorOutput(SchematicUtils.NextId(id));
            output.SetSchData(harnessConnectorData);

            List<HarnessEntry> entries = new List<HarnessEntry>();
            foreach (ISchDataHarnessEntry harnessEntryData in Layer1Utils.GetObjects<ISchDataHarnessEntry>(harnessConnectorData))
            {
                // Entries of Harness Connectors are not transient
                entries.Add(CreateHarnessEntry(harnessEntryData, new Layer2Id(harnessEntryData.GetUniqueId())));
            }

            HarnessConnector harnessConnector = new HarnessConnector(id, harnessConnectorData.GetConnectorType().GetText() ?? string.Empty, output, entries)
            {
                Location = harnessConnectorData.GetLocation().ToPoint()
            };
            harnessConnector.SetSchData(harnessConnectorData);

            Execute(CommandsFactory.Instance.GetAddCommand(harnessConnector));
        }
    }

    private HarnessEntry CreateHarnessEntry(ISchDataHarnessEntry harnessEntryData, Layer2Id id)
    {
        HarnessEntry harnessEntry = new HarnessEntry(id, harnessEntryData.GetHarnessType() ?? string.Empty);
        harnessEntry.SetSchData(harnessEntryData);

        return harnessEntry;
    }

    /// <summary>
    /// There is no deleteExisting flag here: the entry under this id is always deleted first. A new
    /// entry is added only when the parent id currently resolves to a HarnessConnector, through the
    /// dedicated AddHarnessEntry command rather than the generic add.
    /// </summary>
    public void AddHarnessEntry(ISchDataHarnessEntry harnessEntryData, Layer2Id id, Layer2Id harnessConnectorId) 
    {
        Remove<HarnessEntry>(id);

        if (harnessEntryData != null &&
            this.schematic.GetObject(harnessConnectorId) is HarnessConnector)
        {
            HarnessEntry harnessEntry = CreateHarnessEntry(harnessEntryData, id);
                
            Execute(new AddHarnessEntry(harnessEntry, harnessConnectorId));
        }
    }

    /// <summary>
    /// NUL characters are trimmed from both ends before the emptiness check. Example: "VCC\0\0"
    /// becomes "VCC" and is added, while "\0" trims to empty and no label is created. Null data is
    /// handled the same way as empty text.
    /// </summary>
    public void AddNetLabel(ISchDataNetLabel netLabelData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<NetLabel>(id);
        }

        string text = netLabelData?.GetText()?.Trim('\0');
        if (string.IsNullOrEmpty(text))
        {
            return;
        }
        NetLabel netLabel = new NetLabel(id, netLabelData.GetLocation().ToPoint(), text);
        netLabel.SetSchData(netLabelData);
        Execute(CommandsFactory.Instance.GetAddCommand(netLabel));
    }

    /// <summary>
    /// The removal goes by runtime type because the id may hold either an active NoErc or a
    /// NoErcInactive. Active data becomes a NoErc with its suppression settings. Inactive data
    /// still yields a NoErcInactive object that carries the data.
    /// </summary>
    public void AddNoErc(ISchDataNoERC noErcData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            RemoveObject(id);
        }

        if (noErcData == null)
        {
            return;
        }

        if (noErcData.GetIsActive())
        {
            NoErc noErc = new NoErc(
                id,
                noErcData.GetLocation().ToPoint(),
                noErcData.GetErrorKindSetToSuppress().GetValues(),
                noErcData.GetConnectionPairsToSuppress().ExportToString() ?? string.Empty,
                noErcData.GetSuppressAll());
            noErc.SetSchData(noErcData);
            Execute(CommandsFactory.Instance.GetAddCommand(noErc));
            return;
        }

        NoErcInactive noErcInactive = new NoErcInactive(id);
        noErcInactive.SetSchData(noErcData);
        Execute(CommandsFactory.Instance.GetAddCommand(noErcInactive));
    }

    /// <summary>
    /// The removal goes by runtime type because the id may hold either class. The set becomes a
    /// DifferentialPair when any parameter is named "DifferentialPair", compared
    /// case-insensitively. Example: a parameter named "differentialpair" selects DifferentialPair,
    /// and a set with no such parameter stays a ParameterSet.
    /// </summary>
    public void AddParameterSetOrDifferentialPair(ISchDataParameterSet parameterSetData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            RemoveObject(id);
        }

        if (parameterSetData == null)
        {
            return;
        }

        List<Parameter> parameters = DataModelUtils.CollectParameters(parameterSetData).ToList();
        if (parameters.All(p => !string.Equals("DifferentialPair", p.Name, StringComparison.OrdinalIgnoreCase)))
        {
            ParameterSet parameterSet = new ParameterSet(id, parameterSetData.GetName(), parameterSetData.GetLocation().ToPoint(), parameters);
            parameterSet.SetSchData(parameterSetData);
            Execute(CommandsFactory.Instance.GetAddCommand(parameterSet));
        }
        else
        {
            DifferentialPair parameterSet = new DifferentialPair(id, parameterSetData.GetName(), parameterSetData.GetLocation().ToPoint(), parameters);
            parameterSet.SetSchData(parameterSetData);
            Execute(CommandsFactory.Instance.GetAddCommand(parameterSet));
        }
    }

    public void AddProbe(ISchDataProbe probeData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<Probe>(id);
        }

        if (probeData == null)
        {
            return;
        }

        List<Parameter> parameters = new List<Parameter>();

        // Every parameter child of the probe is converted one by one into the probe's parameter
        // list.
        foreach (ISchDataParameter parameterData in Layer1Utils.GetObjects<ISchDataParameter>(probeData))
        {
            Parameter parameter = DataModelUtils.CreateParameter(parameterData);
            parameters.Add(parameter);
        }

        Probe probe = new Probe(id, probeData.GetLocation().ToPoint(), parameters);
        probe.SetSchData(probeData);
        Execute(CommandsFactory.Instance.GetAddCommand(probe));
    }

    public void AddSheetSymbol(ISchDataSheetSymbol sheetSymbolData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<SheetSymbol>(id);
        }

        if (sheetSymbolData == null)
        {
            return;
        }

        // As with harness entries, each sheet entry keeps the unique id from its data.
        IEnumerable<ISchDataSheetEntry> entriesData = Layer1Utils.GetObjects<ISchDataSheetEntry>(sheetSymbolData);

        List<SheetEntry> entries = new List<SheetEntry>();
        foreach (ISchDataSheetEntry sheetEntryData in entriesData)
        {
            entries.Add(CreateSheetEntry(sheetEntryData, new Layer2Id(sheetEntryData.GetUniqueId())));
        }

        SheetSymbol sheetSymbol = new SheetSymbol(id, 
            sheetSymbolData.GetSheetName().GetText() ?? string.Empty, 
            sheetSymbolData.GetSheetFileName().GetText() ?? string.Empty, 
            sheetSymbolData.GetIndexInSheetForSave(), 
            sheetSymbolData.GetSymbolType(), 
            sheetSymbolData.GetRevisionGUID() ?? string.Empty,
            sheetSymbolData.GetRevisionName() ?? string.Empty, 
            entries,
            DataModelUtils.CollectParameters(sheetSymbolData).ToList(),
            sheetSymbolData.GetUniqueIdInReuseBlock())
        {
            Location = sheetSymbolData.GetLocation().ToPoint()
        };
        sheetSymbol.SetSchData(sheetSymbolData);

        Execute(CommandsFactory.Instance.GetAddCommand(sheetSymbol));
    }

    /// <summary>
    /// There is no null check, so schematicBlockData must be non-null. When deleting, each object
    /// listed in the existing block's ReuseBlockObjects is removed by runtime type before the block
    /// itself. The out list holds the block's first-level spatial children that are flagged as
    /// schematic block objects, and their ids become the new block's ReuseBlockObjects.
    /// </summary>
    public void AddSchematicBlock(ISchDataSchematicBlock schematicBlockData, Layer2Id id, bool deleteExisting, out List<ISchDataObject> schematicBlockObjects)
    {
        if (deleteExisting)
        {
            SchematicBlock existingSchematicBlock = this.schematic.GetCoreObject(id) as SchematicBlock;
            if (existingSchematicBlock != null)
            {
                existingSchematicBlock.ReuseBlockObjects.ForEach(RemoveObject);
            }

            Remove<SchematicBlock>(id);
        }

        SchDataIterator schBlockObjectsIterator = new SchDataIterator(schematicBlockData);
        schBlockObjectsIterator.SetDepth(TLookupDepth.eLookupFirstLevel);
        schBlockObjectsIterator.AddObjectIdFilter(SchDataConsts.SpatialObjectSet);
        schematicBlockObjects = schBlockObjectsIterator
            .GetObjects<ISchDataObject>()
            .Where(schBlockObj => schBlockObj.GetIsSchematicBlockObject())
            .ToList();

        // Update database of Reuse blocks
        ReuseBlockData reuseBlockData = new ReuseBlockData(
            schematicBlockData.ReuseBlockInfo.DocsFileNamesMappings.ToDictionary(
                entry => entry.Key, 
                entry => entry.Value,
                StringComparer.OrdinalIgnoreCase));

        SchematicBlock schematicBlock = new SchematicBlock(id, 
            schematicBlockData.GetDesignator().GetText() ?? string.Empty,
            schematicBlockData.Corner.ToPoint(),
            schematicBlockData.ReuseBlockInfo.BlockDescription ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.BlockServerName ?? string.Empty, 
            schematicBlockData.ReuseBlockInfo.BlockVaultGuid ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.BlockItemGuid ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.BlockItemRevisionGuid ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.DesignItemId ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.PcbSnippetVaultGuid ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.PcbSnippetItemGuid ?? string.Empty,
            schematicBlockData.ReuseBlockInfo.PcbSnippetItemRevisionGuid ?? string.Empty,
            DataModelUtils.CollectParameters(schematicBlockData).ToList(),
            schematicBlockObjects.Select(obj => new Layer2Id(obj.GetUniqueId())).ToList(),
            reuseBlockData,
            new Dictionary<string, string>(schematicBlockData.PowerObjectsNameMappings, StringComparer.OrdinalIgnoreCase));
        schematicBlock.SetSchData(schematicBlockData);

        Execute(CommandsFactory.Instance.GetAddCommand(schematicBlock));
    }

    public void AddReuseSheetSymbol(ISchDataReuseSheetSymbol reuseSheetSymbolData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<ReuseSheetSymbol>(id);
        }

        if (reuseSheetSymbolData == null)
        {
            return;
        }

        IEnumerable<ISchDataSheetEntry> entriesData = Layer1Utils.GetObjects<ISchDataSheetEntry>(reuseSheetSymbolData);

        List<SheetEntry> entries = new List<SheetEntry>();
        foreach (ISchDataSheetEntry sheetEntryData in entriesData)
        {
            entries.Add(CreateSheetEntry(sheetEntryData, new Layer2Id(sheetEntryData.GetUniqueId())));
        }

        // Update database of Reuse blocks
        ReuseBlockData reuseBlockData = new ReuseBlockData(
            reuseSheetSymbolData.ReuseBlockInfo.DocsFileNamesMappings.ToDictionary(
                entry => entry.Key, 
                entry => entry.Value,
                StringComparer.OrdinalIgnoreCase));

        ReuseSheetSymbol reuseSheetSymbol = new ReuseSheetSymbol(id, 
            reuseSheetSymbolData.GetSheetName().GetText() ?? string.Empty, 
            reuseSheetSymbolData.GetSheetFileName().GetText() ?? string.Empty, 
            reuseSheetSymbolData.GetIndexInSheetForSave(), 
            reuseSheetSymbolData.ReuseBlockInfo.SchSnippetItemRevisionGuid ?? string.Empty,
            reuseSheetSymbolData.GetRevisionName() ?? string.Empty, 
            reuseSheetSymbolData.ReuseBlockInfo.BlockDescription ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.BlockServerName ?? string.Empty, 
            reuseSheetSymbolData.ReuseBlockInfo.BlockVaultGuid ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.BlockItemGuid ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.BlockItemRevisionGuid ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.DesignItemId ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.PcbSnippetVaultGuid ?? string.Empty, 
            reuseSheetSymbolData.ReuseBlockInfo.PcbSnippetItemGuid ?? string.Empty,
            reuseSheetSymbolData.ReuseBlockInfo.PcbSnippetItemRevisionGuid ?? string.Empty,
            DataModelUtils.CollectParameters(reuseSheetSymbolData).ToList(),
            entries,
            reuseBlockData,
            new Dictionary<string, string>(reuseSheetSymbolData.PowerObjectsNameMappings, StringComparer.OrdinalIgnoreCase))
        {
            Location = reuseSheetSymbolData.GetLocation().ToPoint()
        };
        reuseSheetSymbol.SetSchData(reuseSheetSymbolData);

        Execute(CommandsFactory.Instance.GetAddCommand(reuseSheetSymbol));
    }

    private SheetEntry CreateSheetEntry(ISchDataSheetEntry sheetEntryData, Layer2Id id)
    {
        SheetEntry sheetEntry = new SheetEntry(id, sheetEntryData.GetHarnessType() ?? string.Empty);
        sheetEntry.SetSchData(sheetEntryData);

        return sheetEntry;
    }

    /// <summary>
    /// The entry under this id is always deleted first. It is re-added only when the parent id
    /// currently resolves to a SheetSymbol, through the dedicated AddSheetEntry command.
    /// </summary>
    public void AddSheetEntry(ISchDataSheetEntry sheetEntryData, Layer2Id id, Layer2Id sheetSymbolId) 
    {
        Remove<SheetEntry>(id);

        if (sheetEntryData != null &&
            this.schematic.GetObject(sheetSymbolId) is SheetSymbol)
        {
            SheetEntry sheetEntry = CreateSheetEntry(sheetEntryData, id);

            Execute(new AddSheetEntry(sheetEntry, sheetSymbolId));
        }
    }

    public void AddManualJunction(ISchDataJunction junctionData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<ManualJunction>(id);
        }

        if (junctionData != null)
        {
            ManualJunction manualJunction = new ManualJunction(id, junctionData.GetLocation().ToPoint());
            manualJunction.SetSchData(junctionData);
            Execute(CommandsFactory.Instance.GetAddCommand(manualJunction));
        }
    }

    /// <summary>
    /// The outline is built from the location and the corner in the order location, (location.X,
    /// corner.Y), corner, (corner.X, location.Y). Example: location (0,0) and corner (10,5) give
    /// (0,0), (0,5), (10,5), (10,0).
    /// </summary>
    public void AddFunctionalBlock(ISchDataFunctionalBlock functionalBlockData, Layer2Id id, bool deleteExisting)
    {
        if (deleteExisting)
        {
            Remove<FunctionalBlock>(id);
        }

        if (functionalBlockData != null)
        {
            Point location = functionalBlockData.GetLocation().ToPoint();
            Point corner = functionalBlockData.GetCorner().ToPoint();
            List<Point> points = new List<Point> {
                location,
                new Point(location.X, corner.Y),
                corner,
                new Point(corner.X, location.Y)
            };

            List<ElectronicsSystemDesignKeyComponent> keyComponentsList = new List<ElectronicsSystemDesignKeyComponent>();
            // Key components come only from functional text frames whose KeyComponent is set, and
            // each one is keyed by that component's own unique id.
            foreach (ISchDataFunctionalTextFrame textFrame in Layer1Utils.GetObjects<ISchDataFunctionalTextFrame>(functionalBlockData))
            {
                ISchDataKeyComponent keyComponent = textFrame.KeyComponent;
                if (keyComponent != null)
                {
                    keyComponentsList.Add(new ElectronicsSystemDesignKeyComponent(new Layer2Id(keyComponent.UniqueId), keyComponent));
                }
            }

            var funcBlock = new FunctionalBlock(id, functionalBlockData.Name ?? string.Empty, functionalBlockData.SchematicFileName ?? string.Empty, points,
                                                DataModelUtils.CollectParameters(functionalBlockData).ToList(), keyComponentsList);
            funcBlock.SetSchData(functionalBlockData);
            Execute(CommandsFactory.Instance.GetAddCommand(funcBlock));
        }
    }

    /// <summary>
    /// Unlike most Add methods, this one reads the designator and instance label before anything
    /// else, so the data must be non-null.
    /// </summary>
    public void AddFunctionalConnectionLine(ISchDataFunctionalConnectionLine functionalConnectionLineData, Layer2Id id, bool deleteExisting)
    {
        string designatorText = functionalConnectionLineData.GetDesignator().GetText() ?? string.Empty;
        string instanceLabel = functionalConnectionLineData.InstanceLabel;

        var functionalConnectionLine = new FunctionalConnectionLine(id, designatorText, instanceLabel);
        this.AddConnection<FunctionalConnectionLine>(functionalConnectionLine, functionalConnectionLineData, id, deleteExisting);
    }
         
    /// <summary>
    /// Prefers a non-empty previous unique id so that removal targets the id the model object was
    /// originally filed under. Otherwise it falls back to the given id.
    /// </summary>
    private Layer2Id GetIdToUseDuringRemoval(ISchDataObject schDataObject, Layer2Id defaultId)
    {
        if (schDataObject is IKeepPreviousUniqueId keepPrevious)
        {
            string previousId = keepPrevious.GetUniqueIdPrevious();
            if (!string.IsNullOrEmpty(previousId))
            {
                return new Layer2Id(previousId);
            }
        }

        return defaultId;
    }
    

    /// <summary>
    /// Runs only when the debug adapter enables integrity checkers.
    /// </summary>
    public void Validate()
    {
        if (DebugAdapter.Instance.IntegrityCheckersEnabled)
        {
            IntegrityChecker checker = new IntegrityChecker(schematic);
            checker.Check(false); // logs errors
        }
    }
            
    public SchematicData GetSchematicData()
    {
        return schematic;
    }

    /// <summary>
    /// Must be called before any Add, Remove or ReconnectObjects call, because Execute uses this
    /// executor. The executor reports the ids it touches back through RegisterAutoConnectObject,
    /// which fills the auto-connect set cleared on the next line.
    /// </summary>
    public void StartTransaction()
    {
        executor = new CommandExecutor(schematic, schematic.IdGenerator, RegisterAutoConnectObject);
        autoConnectObjects.Clear();
        schematicChanged = false;
    }

    /// <summary>
    /// The steps run in a fixed order. The auto-connector first drops the points of active objects.
    /// Cleanup then deletes empty connections, the owners of pins on deleted connections are
    /// queued, and reuse blocks stamp their inner objects. Only after that are connections created,
    /// linked and written back to layer 1. Collectors, reuse state and pending updates are then
    /// gathered from the executor's changes before it is finished and the new linker is installed.
    /// </summary>
    public TransactionDetails FinishTransaction()
    {
        // prepare data for auto connect
        autoConnector.InitConnectingProcess();
        ConnectionLinker newConnectionLinker;
        // The finally guarantees that FinishConnectingProcess runs even if one of the connecting
        // steps throws.
        try
        {
            // auto connect active objects
            autoConnector.DropPoints(executor, id => autoConnectObjects.Contains(id));
            ModelCleanup(id => autoConnectObjects.Contains(id));
            ProcessPinsFromRemovedConnections();
            ProcessReuseBlockImplementations();
            autoConnector.CreateConnections(id => autoConnectObjects.Contains(id), executor, schematic);

            newConnectionLinker = autoConnector.LinkConnections(executor, schematic);
            autoConnector.PopulateConnectionsToLayer1(executor);
        }
        finally
        {
            autoConnector.FinishConnectingProcess(executor);
        }

        CollectObjects();

        PossibleProjectStructureChange |= DetectProjectStructureChange();
        UpdateReusePartsPresenceState();

        CollectManagedSheetSymbolsUpdates();
        CollectReuseBlocksUpdates();
        CollectReuseBlocksDissolves();

        // Before scrap compile, new conn linker is assigned, so handle changes here.
        executor.Finish();
        // The previous linker is kept both for the scrap compile, which compares against it, and
        // for the returned TransactionDetails.
        var oldConnectionLinker = schematic.GetConnectionLinker();
        schematic.UpdateLinker(newConnectionLinker);

        // Harness definitions are updated from the executor's changes after the linker swap.
        schematic.HarnessDefinitions.ProcessSchematicChanges(executor);

        // Filled first by the scrap compile with plain Add, so the scrap compiler must not report
        // the same id twice. ClearExecutor then merges the executor's ids into it.
        var affectedObjectsInfos = new Dictionary<Layer2Id, AffectedObjectInfo>();
        PerformScrapCompile(oldConnectionLinker, affectedObjectsInfos);

        ClearExecutor(affectedObjectsInfos);

        // Set by SchematicDataChanged during the transaction. It adds an entry for the schematic
        // itself even when no object changed.
        if (schematicChanged)
        {
            affectedObjectsInfos.Add(schematic.Id, new AffectedObjectInfo(schematic.Id) { AffectedBy = AffectionSource.eModelEditHandler });
        }

        if (affectedObjectsInfos.Count != 0)
        {
            schematic.DataChanged();
        }

        // After this point, Add and Remove calls would dereference a null executor until the next
        // StartTransaction.
        executor = null;

        return new TransactionDetails(oldConnectionLinker, affectedObjectsInfos.Values.ToList());
    }

    private void PerformScrapCompile(ConnectionLinker oldConnectionLinker, Dictionary<Layer2Id, AffectedObjectInfo> affectedObjectsInfos)
    {
        foreach (Layer2Id affectedObject in ScrapCompiler.PerformScrapCompile(schematic, executor, oldConnectionLinker))
        {
            affectedObjectsInfos.Add(affectedObject, new AffectedObjectInfo(affectedObject) { AffectedBy = AffectionSource.eScrapCompiler });
        }
    }

    /// <summary>
    /// Merges every id that the executor reports as changed, OR-ing in eModelEditHandler. Example:
    /// an id already recorded by the scrap compile ends with eScrapCompiler and eModelEditHandler,
    /// and an id seen only here gets eModelEditHandler alone.
    /// </summary>
    private void ClearExecutor(Dictionary<Layer2Id, AffectedObjectInfo> affectedObjectsInfos)
    {
        foreach (Layer2Id changedObject in executor.Clear())
        {
            if (!affectedObjectsInfos.TryGetValue(changedObject, out var affectedObjectInfo))
            {
                affectedObjectsInfos.Add(changedObject, affectedObjectInfo = new AffectedObjectInfo(changedObject));
            }
            affectedObjectInfo.AffectedBy |= AffectionSource.eModelEditHandler;
        }
    }
            

    private void Execute(Command command)
    {
        executor.ExecuteCommand(command);
    }

    /// <summary>
    /// Take-and-reset: each pending collection is handed out as it is and its field is set to null,
    /// so an immediate second call yields empty sequences until a later FinishTransaction collects
    /// new changes.
    /// </summary>
    public OngoingProjectContentChanges TakeOngoingProjectContentChanges()
    {
        IEnumerable<KeyValuePair<string, ManagedSheetSymbolUpdateInfo>> managedSheetSymbolsUpdates;
        if (this.managedSheetSymbolsUpdates is null)
        {
            managedSheetSymbolsUpdates = Enumerable.Empty<KeyValuePair<string, ManagedSheetSymbolUpdateInfo>>();
        }
        else
        {
            managedSheetSymbolsUpdates = this.managedSheetSymbolsUpdates;
            this.managedSheetSymbolsUpdates = null;
        }

        IEnumerable<KeyValuePair<string, ReuseBlockUpdateInfo>> reuseBlocksUpdates;
        if (this.reuseBlocksUpdates is null)
        {

            reuseBlocksUpdates = Enumerable.Empty<KeyValuePair<string, ReuseBlockUpdateInfo>>();
        }
        else
        {
            reuseBlocksUpdates = this.reuseBlocksUpdates;
            this.reuseBlocksUpdates = null;
        }
        IEnumerable<string> reuseBlocksDissolves;
        if (this.reuseBlocksDissolves is null)
        {
            reuseBlocksDissolves = Enumerable.Empty<string>();
        }
        else
        {
            reuseBlocksDissolves = this.reuseBlocksDissolves;
            this.reuseBlocksDissolves = null;
        }

        return new OngoingProjectContentChanges
        {
            ManagedSheetSymbolsUpdates = managedSheetSymbolsUpdates,
            ReuseBlocksUpdates = reuseBlocksUpdates,
            ReuseBlocksDissolves = reuseBlocksDissolves,
        };
    }

    /// <summary>
    /// Records only updated sheet symbols that are in the auto-connect set, where both versions are
    /// design items with non-empty revision guids that differ ignoring case. Example: "abc" to
    /// "ABC" records nothing, and "abc" to "def" stores an entry under "abc". A later change with
    /// the same original guid overwrites the earlier entry.
    /// </summary>
    private void CollectManagedSheetSymbolsUpdates()
    {
        Func<IChange, bool> isUpdateAndAutoConnect = change => change.IsUpdated && autoConnectObjects.Contains(change.Id);
        foreach (ChangeModel<SheetSymbol> change in executor.GetChanges<SheetSymbol>(isUpdateAndAutoConnect))
        {
            SheetSymbol orgModel = change.OrgObject;
            SheetSymbol modelAfterChanges = change.NewObject;
            if (orgModel.GetSymbolType() == Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DesignItem &&
                modelAfterChanges.GetSymbolType() == Rt_Schematic.TSheetSymbolType.eSheetSymbolType_DesignItem &&
                orgModel.GetRevisionGuid().Length != 0 && modelAfterChanges.GetRevisionGuid().Length != 0 &&
                !(orgModel.GetRevisionGuid().EqualsIgnoreCase( modelAfterChanges.GetRevisionGuid())))
            {
                if (managedSheetSymbolsUpdates is null)
                {
                    managedSheetSymbolsUpdates = new(StringComparer.OrdinalIgnoreCase);
                }
                managedSheetSymbolsUpdates[orgModel.GetRevisionGuid()] = new(modelAfterChanges.GetRevisionGuid(), modelAfterChanges.GetSymbolSchematicNames());
            }
        }
    }

    /// <summary>
    /// Applies the same revision-guid rule to schematic blocks and to sheet symbols that are reuse
    /// in both versions. Schematic block entries carry an empty list of schematic names, while
    /// reuse sheet symbol entries carry their own names.
    /// </summary>
    private void CollectReuseBlocksUpdates()
    {
        Func<IChange, bool> isUpdateAndAutoConnect = change => change.IsUpdated && autoConnectObjects.Contains(change.Id);
        foreach (ChangeModel<SchematicBlock> change in executor.GetChanges<SchematicBlock>(isUpdateAndAutoConnect))
        {
            SchematicBlock orgSchematicBlock = change.OrgObject;
            SchematicBlock schematicBlockAfterChanges = change.NewObject;
            if (orgSchematicBlock.BlockItemRevisionGuid.Length != 0 && schematicBlockAfterChanges.BlockItemRevisionGuid.Length != 0 &&
                !orgSchematicBlock.BlockItemRevisionGuid.EqualsIgnoreCase(schematicBlockAfterChanges.BlockItemRevisionGuid))
            {
                if (reuseBlocksUpdates is null)
                {
                    reuseBlocksUpdates = new(StringComparer.OrdinalIgnoreCase);
                }
                reuseBlocksUpdates[orgSchematicBlock.BlockItemRevisionGuid] = new(schematicBlockAfterChanges.BlockItemRevisionGuid, Array.Empty<string>(), schematicBlockAfterChanges.ReuseBlockData);
            }
        }
        // The predicate already requires both versions to be reuse symbols, and the pattern checks
        // in the loop also require both to be ReuseSheetSymbol instances before their guids are
        // compared.
        foreach (ChangeModel<SheetSymbol> change in executor.GetChanges<SheetSymbol>(change => change.IsUpdated && autoConnectObjects.Contains(change.Id) && ((SheetSymbol)change.OrgObject).IsReuse && ((SheetSymbol)change.NewObject).IsReuse))
        {
            SheetSymbol orgSheetSymbol = change.OrgObject;
            SheetSymbol sheetSymbolAfterChanges = change.NewObject;
            if (orgSheetSymbol is ReuseSheetSymbol orgReuseSheetSymbol &&
                sheetSymbolAfterChanges is ReuseSheetSymbol reuseSheetSymbolAfterChanges &&
                orgReuseSheetSymbol.BlockItemRevisionGuid.Length != 0 && reuseSheetSymbolAfterChanges.BlockItemRevisionGuid.Length != 0 &&
                !orgReuseSheetSymbol.BlockItemRevisionGuid.EqualsIgnoreCase(reuseSheetSymbolAfterChanges.BlockItemRevisionGuid))
            {
                if (reuseBlocksUpdates is null)
                {
                    reuseBlocksUpdates = new(StringComparer.OrdinalIgnoreCase);
                }
                reuseBlocksUpdates[orgReuseSheetSymbol.BlockItemRevisionGuid] = new(reuseSheetSymbolAfterChanges.BlockItemRevisionGuid, reuseSheetSymbolAfterChanges.GetSymbolSchematicNames(), reuseSheetSymbolAfterChanges.ReuseBlockData);
            }
        }
    }

    /// <summary>
    /// Two kinds of change count as a dissolve: a schematic block that was deleted, and a sheet
    /// symbol that was reuse and no longer is. Both must be in the auto-connect set and have a
    /// non-empty revision guid. Using a case-insensitive set collapses repeated guids into one
    /// entry.
    /// </summary>
    private void CollectReuseBlocksDissolves()
    {
        Func<IChange, bool> isDeleteAndAutoConnect = change => change.IsDeleted && autoConnectObjects.Contains(change.Id);
        foreach (ChangeModel<SchematicBlock> change in executor.GetChanges<SchematicBlock>(isDeleteAndAutoConnect))
        {
            SchematicBlock orgSchematicBlock = change.OrgObject;
            // This records a dissolve unless DissolvedReuseBlockInfos holds an entry with a
            // different id and the same revision guid. The condition is a negated Any.
            if (orgSchematicBlock.BlockItemRevisionGuid.Length != 0 && !schematic.DissolvedReuseBlockInfos.Any(dissolvedReuseBlockInfo => dissolvedReuseBlockInfo.Id != orgSchematicBlock.Id && dissolvedReuseBlockInfo.BlockItemRevisionGuid.EqualsIgnoreCase(orgSchematicBlock.BlockItemRevisionGuid)))
            {
                if (reuseBlocksDissolves is null)
                {
                    reuseBlocksDissolves = new(StringComparer.OrdinalIgnoreCase);
                }
                reuseBlocksDissolves.Add(orgSchematicBlock.BlockItemRevisionGuid);
            }
        }
        foreach (ChangeModel<SheetSymbol> change in executor.GetChanges<SheetSymbol>(change => change.IsUpdated && autoConnectObjects.Contains(change.Id) && ((SheetSymbol)change.OrgObject).IsReuse && !((SheetSymbol)change.NewObject).IsReuse))
        {
            SheetSymbol orgSheetSymbol = change.OrgObject;
            if (orgSheetSymbol is ReuseSheetSymbol orgReuseSheetSymbol && orgReuseSheetSymbol.BlockItemRevisionGuid.Length != 0 && !schematic.DissolvedReuseBlockInfos.Any(dissolvedReuseBlockInfo => dissolvedReuseBlockInfo.Id != orgReuseSheetSymbol.Id && dissolvedReuseBlockInfo.BlockItemRevisionGuid.EqualsIgnoreCase(orgReuseSheetSymbol.BlockItemRevisionGuid)))
            {
                if (reuseBlocksDissolves is null)
                {
                    reuseBlocksDissolves = new(StringComparer.OrdinalIgnoreCase);
                }
                reuseBlocksDissolves.Add(orgReuseSheetSymbol.BlockItemRevisionGuid);
            }
        }
    }

    /// <summary>
    /// Keeps presence flags in step with part changes, keyed by unique id. An added part marks its
    /// entry present and a deleted part marks it absent. Updated parts are ignored, and an empty
    /// map skips the scan entirely.
    /// </summary>
    private void UpdateReusePartsPresenceState()
    {
        var partsInfosMap = schematic.ReuseBlocksInfosContainer.PartsInfosMap;
        if (partsInfosMap.Count == 0)
        {
            return;
        }

        foreach (var change in executor.GetChanges<Part>())
        {
            if (change.IsAdded)
            {
                if (partsInfosMap.TryGetValue(change.NewObject.GetUniqueId(), out var info))
                {
                    info.SetIsPresent(true);
                }
            }
            else if (change.IsDeleted && partsInfosMap.TryGetValue(change.OrgObject.GetUniqueId(), out var info))
            {
                info.SetIsPresent(false);
            }
        }
    }

    /// <summary>
    /// Any change of these types counts, whether an add, a delete or an update.
    /// </summary>
    private bool DetectProjectStructureChange()
    {
        return executor.GetChanges<SheetSymbol>().Any() ||      // Sheet symbols added or removed
               executor.GetChanges<CompileMask>().Any() ||      // Compile masks (com. regions) added or removed
               executor.GetChanges<CompileMaskCollapsed>().Any();
    }

    /// <summary>
    /// Each collector receives the executor's changes for its own object types. The power objects
    /// collector is fed three kinds, because schematic blocks and reuse sheet symbols carry power
    /// objects too. The compile masks collector takes no project collector. Collapsed masks use
    /// GetChangesNoConvert.
    /// </summary>
    private void CollectObjects()
    {
        IProjectScopeObjectsCollector projectCollector = EmptyProjectCollector;
        if (schematic.GetProject() != null)
        {
            projectCollector = schematic.GetProject().ObjectsCollector;
        }

        schematic.GetNetLabelsCollector().CollectChanges(executor.GetChanges<NetLabel>(), projectCollector);
        schematic.GetCrossSheetConnectorsCollector().CollectChanges(executor.GetChanges<CrossSheetConnector>(), projectCollector);
        schematic.GetPortsCollector().CollectChanges(executor.GetChanges<Port>(), projectCollector);

        PowerObjectsCollector collector = schematic.GetPowerObjectsCollector();
        collector.CollectChanges(executor.GetChanges<PowerObject>(), projectCollector);
        collector.CollectChanges(executor.GetChanges<SchematicBlock>(), projectCollector);
        collector.CollectChanges(executor.GetChanges<ReuseSheetSymbol>(), projectCollector);

        var compileMaskCollector = schematic.GetCompileMasksCollector();
        compileMaskCollector.CollectChanges(executor.GetChanges<CompileMask>());
        compileMaskCollector.CollectChanges(executor.GetChangesNoConvert<CompileMaskCollapsed>());

        schematic.GetHiddenPinsCollector().CollectChanges(executor.GetChanges<Part>(), projectCollector);
    }

    /// <summary>
    /// For every deleted connection, the pins it was connected to are collected from its original
    /// state, and their owners are registered for auto-connect. This runs after ModelCleanup, so
    /// connections deleted there are included, and before CreateConnections, so those owners are
    /// reconnected in the same transaction.
    /// </summary>
    private void ProcessPinsFromRemovedConnections()
    {
        List<PinBase> pins = SchematicObjectPool.GetList<PinBase>();

        foreach (ChangeModel<Connection> change in executor.GetChanges<Connection>(change => change.IsDeleted))
        {
            pins.Clear();
            change.OrgObject.CollectConnectedPins(executor, pins);

            foreach (PinBase pin in pins)
            {
                AddAutoConnectObject(pin.OwnerObject); // Pins need to recalculate their position and target object during re-connection, reset it
            }
        }

        // The pooled list is handed back only after the loop, so it must not be used past this
        // point.
        SchematicObjectPool.Return(pins);
    }

    /// <summary>
    /// For every added or updated object that implements IReuseBlockImplementation, each inner
    /// object that currently exists as a CoreCanvasObject gets its ReuseBlockId set to that
    /// object's id. Missing or other kinds of inner objects are skipped.
    /// </summary>
    private void ProcessReuseBlockImplementations()
    {
        foreach (SchematicObject change in executor.GetChanges<SchematicObject>(change => !change.IsDeleted && change.NewObject is IReuseBlockImplementation)
                                                   .Select(change => change.NewObject))
        {
            foreach (Layer2Id innerObjectId in ((IReuseBlockImplementation)change).ReuseBlockObjects)
            {
                if (executor.GetDataProvider().GetObjectCurrent(innerObjectId) is CoreCanvasObject coreCanvasObject)
                {
                    coreCanvasObject.ReuseBlockId = change.Id;
                }
            }
        }
    }

    private void ModelCleanup(Func<Layer2Id, bool> connectPredicate)
    {
        // All cleanup commands are gathered here and executed only after every scan, so each scan
        // sees the changes as they stood before any cleanup.
        var cmds = new List<Command>();

        List<PinBase> pins = SchematicObjectPool.GetList<PinBase>();
        // The scope returns the pooled pin list when the block ends, including when it ends by an
        // exception.
        using (ListReturnScope.For(pins))
        {
            // Cleanup busEntries without both endpoints connected
            foreach (var change in executor.GetChanges<BusEntry>(change => !change.IsDeleted))
            {
                BusEntry s = change.NewObject;
                if (!s.AutoGenerated)
                {
                    continue; // Only autogenerated bus entries
                }

                if (!s.GetEndpoint1().HasConnection() ||
                    !s.GetEndpoint2().HasConnection())
                {
                    cmds.Add(CommandsFactory.Instance.GetDeleteCommand<BusEntry>(s.Id));
                    autoConnector.RemovePoints(s);
                }
            }

            List<Connection> deletedConnections = new ();
                
            // Resolves ids through the executor, so lookups see objects as modified within the
            // transaction.
            var dataProvider = executor.GetDataProviderMethod();

            // Cleanup of empty wires
            foreach (var change in executor.GetChanges<Connection>(change => !change.IsDeleted))
            {
                Connection model = change.NewObject;

                if (model is ManualJunction)
                {
                    continue; // Ignore disconnected Manual Junctions, that junction is on a port
                }

                if (model is IConnectionEmpty)
                {
                    // Get connected pins
                    pins.Clear();
                    model.CollectConnectedPins(executor, pins);

                    int pinCount = pins.Count;
                    // An empty connection is deleted only when it has no net labels and either no
                    // connected pins, or exactly one pin and no directive objects. Example: one
                    // pin with a directive attached is kept, two pins are kept, and zero pins with
                    // no labels is deleted.
                    if (model.GetNetLabelsIds().Count == 0 && (pinCount == 0 || (pinCount == 1 && model.GetDirectiveObjectsIds().Count == 0)))
                    {
                        // wire with both pins unconnected or before wire with begin and with unconnected end which is not net anchor.
                        cmds.Add(CommandsFactory.Instance.GetDeleteCommand(model.GetType(), model.Id));
                        deletedConnections.Add(model);
                    }
                    continue;
                }

                // Wire with ManualJunction
                foreach (Junction junction in model.GetUniqueJunctions())
                {
                    foreach (Connection objInEmpLoc in autoConnector.GetObjects<Connection>(junction.Location, dataProvider))
                    {
                        if (objInEmpLoc.Id == model.Id || objInEmpLoc is not IConnectionEmpty) 
                        {
                            continue;
                        }

                        // Get connected pins
                        pins.Clear();
                        objInEmpLoc.CollectConnectedPins(executor, pins);
                        if (pins.Count == 1)
                        {
                            // It means that the connection is empty and have one pin.
                            cmds.Add(CommandsFactory.Instance.GetDeleteCommand(objInEmpLoc.GetType(), objInEmpLoc.Id));
                            deletedConnections.Add(objInEmpLoc);
                            PinBase pinBase = pins.First();
                            cmds.Add(CommandsFactory.Instance.GetConnectCommand(typeof (PinBase), pinBase.Id, model.GetType(), model.Id)); //Find point in middle
                        }
                    }
                }
            }

            // Adds deletes for empty connections on the pins of updated ports and sheet symbols,
            // into the same command and deletion lists.
            RemoveEmptyConnectionsFromModifiedPortsAndSheetEntries(cmds, deletedConnections, dataProvider, connectPredicate);

            foreach (var cmd in cmds)
            {
                executor.ExecuteCommand(cmd);
            }

            // Points are removed only after the delete commands have run, for every connection
            // deleted by any of the passes above.
            foreach (var deletedConnection in deletedConnections)
            {
                autoConnector.RemovePoints(deletedConnection);
            }
        }
    }

    /// <summary>
    /// Looks only at updated ports and sheet symbols that pass the auto-connect predicate. It reads
    /// their pins from the original version and deletes any connection those pins pointed to that
    /// is now an IConnectionEmpty.
    /// </summary>
    private void RemoveEmptyConnectionsFromModifiedPortsAndSheetEntries(List<Command> cmds, List<Connection> deletedConnections, Func<Layer2Id, CoreObject> dataProvider, Func<Layer2Id, bool> connectPredicate)
    {
        void processPins(PartBase partBase)
        {
            foreach (PinBase pinBase in partBase.GetPinsBase())
            {
                // Check if connection is empty and delete it if it is
                CoreObject objectInEmpLoc = dataProvider(pinBase.GetConnectionId());
                if (objectInEmpLoc is IConnectionEmpty)
                {
                    cmds.Add(CommandsFactory.Instance.GetDeleteCommand(objectInEmpLoc.GetType(), objectInEmpLoc.Id));
                    deletedConnections.Add((Connection)objectInEmpLoc);
                }
            }
        }

        foreach (ChangeModel<Port> port in executor.GetChanges<Port>(change => change.IsUpdated && connectPredicate(change.Id)))
        {
            processPins(port.OrgObject);
        }

        foreach (var sheetSymbol in executor.GetChanges<SheetSymbol>(change => change.IsUpdated && connectPredicate(change.Id)))
        {
            processPins(sheetSymbol.OrgObject);
        }
    }

    /// <summary>
    /// Returns true only when the id was not already registered, following HashSet.Add.
    /// </summary>
    public bool RegisterAutoConnectObject(Layer2Id id)
    {
        return autoConnectObjects.Add(id);
    }

    /// <summary>
    /// The part's points are removed only on first registration, so repeated calls within one
    /// transaction do not remove them twice.
    /// </summary>
    public void AddAutoConnectObject(PartBase part)
    {
        if (autoConnectObjects.Add(part.Id))
        {
            autoConnector.RemovePoints(part);
        }
    }

    /// <summary>
    /// Does nothing unless the schematic reports that the unit actually changed. In that case the
    /// auto-connector is rebuilt for the new display system and every object is queued for
    /// reconnection.
    /// </summary>
    private void SetDisplayUnit(Rt_Schematic.TUnit displayUnit)
    {
        if (schematic.ChangeDisplayUnit(displayUnit))
        {
            autoConnector.SetDisplaySystem(schematic.GetDisplaySystem());
            autoConnector.ResetContent(schematic.GetObjects());
            ReconnectObjects();
        }
    }

    private void SetSnapGridDetails(ISchDataSheet dataSheet)
    {
        schematic.SnapGridOn = dataSheet.GetSnapGridOn();
        schematic.SnapGridSize = dataSheet.GetSnapGridSize();
    }

    /// <summary>
    /// The display unit is applied first, then the snap grid, then the boundaries. A size change
    /// rebuilds the auto-connector with a bounding box that may be expanded, and queues every
    /// object for reconnection.
    /// </summary>
    public void SetSchematicBoundaries(ISchDataSheet dataSheet)
    {
        SetDisplayUnit(dataSheet.GetDisplayUnit());
        SetSnapGridDetails(dataSheet);

        if (SetSchematicBoundaries(this.schematic, dataSheet))
        {
            var boundingBox = BoundingRectangleCalculator.TryExpandBBox(dataSheet, schematic.GetBoundingBox());

            autoConnector.SetSheetSize(schematic.SheetSizeX, schematic.SheetSizeY, schematic.GetDisplaySystem(), boundingBox);
            autoConnector.ResetContent(schematic.GetObjects());
            ReconnectObjects();
        }
    }

    /// <summary>
    /// Custom zones are always copied, but the result is true only when either sheet dimension
    /// differs from the stored one. Example: a stored 1000 by 800 sheet with the same incoming size
    /// returns false after updating the zones.
    /// </summary>
    public static bool SetSchematicBoundaries(SchematicData schematic, ISchDataDocument dataDocument)
    {
        var (sheetSizeX, sheetSizeY, customXZones, customYZones, isDefaultSheetSize) = dataDocument.GetBoundaries();

        schematic.CustomXZones = customXZones;
        schematic.CustomYZones = customYZones;

        if (schematic.SheetSizeX != sheetSizeX ||
            schematic.SheetSizeY != sheetSizeY)
        {
            schematic.SheetSizeX = sheetSizeX;
            schematic.SheetSizeY = sheetSizeY;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Needs an active transaction because it executes commands. Every object is registered for
    /// auto-connect even when its type has no disconnect command, and a null or UnsupportedCommand
    /// result is skipped.
    /// </summary>
    private void ReconnectObjects()
    {
        // Copy objects on the schematic to other list, as connecting might add or remove objects from the schematic
        List<SchematicObject> objs = schematic.GetObjects().ToList();

        // Not all objects on schematic are auti-connectable, those which aren't will return null as the command.
        foreach (SchematicObject obj in objs)
        {
            RegisterAutoConnectObject(obj.Id);
            Command cmd = CommandsFactory.Instance.GetDisconnectCommand(obj.GetType(), obj.Id);
            if (cmd != null && cmd is not UnsupportedCommand)
            {
                Execute(cmd);
            }
        }
    }

    /// <summary>
    /// Acts as a one-shot gate: the first call for a flagged type returns true and clears the flag,
    /// and later calls return false until DocumentBuild or CopyState sets it again.
    /// </summary>
    public bool IsAllowedToRefreshConnectionModel(Rt_Schematic.TObjectId changedObjectId)
    {
        if (objectType2ModelRefresh[(int)changedObjectId])
        {
            objectType2ModelRefresh[(int)changedObjectId] = false;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Flags ellipses, Bezier curves and rich text documents for a single connection-model refresh,
    /// but only for schematics the auto-connector classifies as old.
    /// </summary>
    public void DocumentBuild()
    {
        if (autoConnector.IsSchematicOfOldKind(schematic))
        {
            objectType2ModelRefresh[(int)Rt_Schematic.TObjectId.eEllipse] = true;
            objectType2ModelRefresh[(int)Rt_Schematic.TObjectId.eBezier] = true;
            objectType2ModelRefresh[(int)Rt_Schematic.TObjectId.eRichTextDocument] = true;
        }
    }

    /// <summary>
    /// Copies only the three flags that DocumentBuild sets, and leaves the rest of the array
    /// untouched. A null builder leaves this builder unchanged.
    /// </summary>
    public void CopyState(ModelBuilder builder)
    {
        var toCopy = new Rt_Schematic.TObjectId[]
        {
            Rt_Schematic.TObjectId.eEllipse, Rt_Schematic.TObjectId.eBezier, Rt_Schematic.TObjectId.eRichTextDocument
        };

        if (builder == null)
        {
            return;
        }

        foreach (var objectId in toCopy)
        {
            objectType2ModelRefresh[(int)objectId] = builder.objectType2ModelRefresh[(int)objectId];
        }

    }

    /// <summary>
    /// Non-null only between StartTransaction and FinishTransaction.
    /// </summary>
    private CommandExecutor executor;
    private bool schematicChanged;

    /// <summary>
    /// These three collections are created on first use and are null when nothing is pending. Each
    /// is keyed by an original revision guid compared case-insensitively, and
    /// TakeOngoingProjectContentChanges drains them.
    /// </summary>
    private Dictionary<string, ManagedSheetSymbolUpdateInfo> managedSheetSymbolsUpdates;
    private Dictionary<string, ReuseBlockUpdateInfo> reuseBlocksUpdates;
    private HashSet<string> reuseBlocksDissolves;

    /// <summary>
    /// Marks the schematic itself as affected in the result of the current transaction.
    /// StartTransaction resets the flag.
    /// </summary>
    public void SchematicDataChanged()
    {
        schematicChanged = true;
    }

    public void FinalizeScrapCompile()
    {
        autoConnector.FinalizeScrapCompile();
    }

    /// <summary>
    /// Returns first core object of generic type T found on input location
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="location"></param>
    /// <returns></returns>
    public T FindObject<T>(Point location) where T : CoreObject
    {
        // Resolves ids through the schematic's committed objects rather than the executor's
        // in-transaction provider. When nothing of type T lies at the location, the result is
        // null.
        return autoConnector.GetObjects<T>(location, schematic.GetCoreObject).FirstOrDefault();
    }
}
