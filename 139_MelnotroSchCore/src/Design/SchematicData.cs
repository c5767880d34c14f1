/*
 * Holds one schematic sheet's in-memory model: schematic objects and their core sub-objects in two
 * id-keyed collections, with side indexes for sheet symbols, blankets and text frames, a
 * connection linker, and collectors for net labels, cross-sheet connectors, ports, power objects,
 * compile masks and hidden pins. Three constructors fix how that state is owned. An original
 * starts with empty collections over its ISchDataSheet. A deep copy rebuilds every collection from
 * per-object copies. A shallow copy shares the very same collection and collector instances with
 * its source. AddObject and RemoveObject keep the collections and indexes in step. The class also
 * answers routing-canvas bounds and mask queries, and turns empty connection placeholders into
 * real Net, Bus or SignalHarness connections.
 */
using System;
using System.CodeDom;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Melnotro.Dxp.Interfaces.Common;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Geometry.Height;
using Melnotro.Sch.Base.Resources;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Bundles;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.DesignUtils;
using Melnotro.Sch.Core.Editor;
using Melnotro.Sch.Core.Extensions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.Model.ConsistencyStrategy;
using Melnotro.Sch.Core.Model.Harness;
using Melnotro.Sch.Core.Router;
using Melnotro.Sch.Core.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Common;
using Melnotro.Sch.DataModel.EngineObjects.Interfaces;
using Melnotro.Sch.DataModel.EngineObjects.Objects;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.DataModel.Interfaces.Objects;
using Melnotro.Sch.DataModel.Model;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.DataModel.Wires;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Model;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using NLog;
using RT_SchDataModel;
using RT_Workspace;
using SCHInterfaces;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design
{
    [DebuggerDisplay("{GetFileName()}")]
    public partial class SchematicData : CoreObject, ILayer2Document, IMaskingDataProvider, IComplexObject<SchematicObject>, IRouteCanvas, IParameterContainer, IFieldObjectsContainer, IFileVersionDocumentData
    {
        /// <summary>
        /// Not readonly because UpdateLinker can swap it; a shallow copy starts with the same
        /// linker instance as its source.
        /// </summary>
        private ConnectionLinker connectionLinker;

        /// <summary>
        /// Original data builds these empty, keyed by the sheet id (the compile-mask collector
        /// takes no id); a deep copy copies each one; a shallow copy shares the source's instances.
        /// </summary>
        private readonly NetLabelsCollector netLabelsCollector;
        private readonly CrossSheetConnectorsCollector crossSheetConnectorsCollector;
        private readonly PortsCollector portsCollector;
        private readonly PowerObjectsCollector powerObjectsCollector;
        private readonly CompileMasksCollector compileMasksCollector;
        private readonly HiddenPinsCollector hiddenPinsCollector;

        /// <summary>
        /// filePath, fileName and name are always set together by SetFilePath, and the copy
        /// constructors take all three as they are.
        /// </summary>
        private string filePath;
        private string fileName;
        private string name;
        /// <summary>
        /// Taken from the sheet's display unit at construction and changed only by
        /// ChangeDisplayUnit; it drives GetConnectivityTolerance.
        /// </summary>
        private TUnitSystem displaySystem;
        
        public ISchDataSheet SchData { get; }

        public ISchDataDocument SchDataDocument => SchData;
        
        public IReadOnlyList<Parameter> Parameters { get; private set; }
        
        public Parameter SheetNumberParameter { get; private set; }

        public SchematicDataState State { get; set; }

        /// <summary>
        /// The base class reports its current State; SchematicDataDeepCopy overrides this to keep
        /// the state of the data it was copied from.
        /// </summary>
        public virtual SchematicDataState OriginalState => State;

        public string SchHandle { get; set; }

        /// <summary>
        /// A fresh Guid for each original; both copy constructors carry it over, so copies report
        /// the same id as their source.
        /// </summary>
        public Guid SchDataInstanceId { get; set; } = Guid.NewGuid();

        /// <summary>
        /// Sheet size bounds IsInRange, GetBoundingBox and MaxX/MaxY, with the lower bounds fixed
        /// at 0; SnapGridSize also serves as Grid. All default to 0 until set.
        /// </summary>
        public int SheetSizeX { get; set; }
        public int SheetSizeY { get; set; }
        public bool SnapGridOn { get; set; }
        public int SnapGridSize { get; set; }
        public int CustomXZones { get; set; }
        public int CustomYZones { get; set; }

        public bool IsDeviceSheet { get; set; }

        public string RevisionGuid { get; set; } = string.Empty;

        public string RevisionName { get; set; } = string.Empty;

        /// <summary>
        /// An empty string means the sheet is not a reuse sheet; see IsReuseSheet.
        /// </summary>
        public string ReuseBlockRevisionGuid { get; set; } = string.Empty;

        /// <summary>
        /// coreObjects holds every object added here plus the sub-objects of complex objects;
        /// schObjects holds only objects passed to AddObject. Both reject a duplicate id by
        /// throwing.
        /// </summary>
        private readonly ObjectCollection<CoreObject> coreObjects = new ObjectCollection<CoreObject>();
        private readonly ObjectCollection<SchematicObject> schObjects = new ObjectCollection<SchematicObject>();

        /// <summary>
        /// Side indexes by type, filled and emptied alongside coreObjects; TryAdd here skips a
        /// duplicate id without throwing.
        /// </summary>
        private readonly ConcurrentDictionary<Layer2Id, SheetSymbol> sheetSymbols =
            new ConcurrentDictionary<Layer2Id, SheetSymbol>();

        private readonly ConcurrentDictionary<Layer2Id, Blanket> blankets =
            new ConcurrentDictionary<Layer2Id, Blanket>();

        private readonly ConcurrentDictionary<Layer2Id, TextFrame> textFrames =
            new ConcurrentDictionary<Layer2Id, TextFrame>();

        public bool IsReuseSheet => ReuseBlockRevisionGuid.Length != 0;

        /// <summary>
        /// Stamped in UTC by DataChanged; the copy constructors do not set it, so a copy starts
        /// with its own creation time.
        /// </summary>
        public DateTime LastChangeTime { get; private set; } = DateTime.UtcNow;

        public IReadOnlyList<DissolvedReuseBlockInfo> DissolvedReuseBlockInfos { get; set; } =
            Array.Empty<DissolvedReuseBlockInfo>();

        public bool IsClosing { get; set; }

        public ReuseBlocksInfosContainer ReuseBlocksInfosContainer { get; set; } =
            Core.Design.ReuseBlocksInfosContainer.Empty;

        public IIdGenerator IdGenerator { get; }

        public SchematicHarnessDefinitionsStatic HarnessDefinitions { get; }

        /// <summary>
        /// Mapping info about ids changed during libray update. The info is stored for undo operation.
        /// </summary>
        public IReadOnlyList<UniqueIdMappingInfo> UniqueIdMappingInfos { get; set; } =
            UniqueIdConsistencyStrategyExt.EmptyMappingInfos;

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// For original documents.
        /// </summary>
        public SchematicData(Layer2Id id, ISchDataSheet schData, IIdGenerator idGenerator, string filePath)
            : this(id, schData, idGenerator, filePath, (SchematicHarnessDefinitionsStatic)null)
        {
        }

        /// <summary>
        /// An original document's data over its sheet: the object collections, linker and
        /// collectors empty (the builder fills them), the file path and names, the sheet's display
        /// unit, its parameters not yet read (SetParameters does), and the harness definitions
        /// given (none: an empty set).
        /// </summary>
        public SchematicData(Layer2Id id, ISchDataSheet schData, IIdGenerator idGenerator, string filePath, SchematicHarnessDefinitionsStatic harnessDefinitions)
            : base(id)
        {
            SchData = schData;
            IdGenerator = idGenerator;
            // A null argument becomes an empty definition set whose keys compare ignoring case, so
            // HarnessDefinitions is non-null once this constructor finishes.
            HarnessDefinitions = harnessDefinitions ?? new SchematicHarnessDefinitionsStatic(new Dictionary<string, Data.Project.Harness.HarnessConnectorDef>(StringComparer.OrdinalIgnoreCase));

            // The linker receives this instance as its owner.
            connectionLinker = new ConnectionLinker(this);
            netLabelsCollector = new NetLabelsCollector(id);
            crossSheetConnectorsCollector = new CrossSheetConnectorsCollector(id);
            portsCollector = new PortsCollector(id);
            powerObjectsCollector = new PowerObjectsCollector(id);
            compileMasksCollector = new CompileMasksCollector();
            hiddenPinsCollector = new HiddenPinsCollector(id);

            // Runs after HarnessDefinitions is assigned, so the null-conditional refresh inside
            // SetFilePath acts on the definitions just set.
            SetFilePath(filePath);
            // With a null sheet the display system keeps its default value.
            if (schData != null)
            {
                displaySystem = schData.GetDisplayUnit().ToUnitSystem();
            }
            // An empty list leaves Parameters empty but still gives SheetNumberParameter a blank
            // placeholder, so it is never null.
            SetParameters(Array.Empty<Parameter>());
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public SchematicData(SchematicData schematicData, SchematicDataState state = SchematicDataState.DeepCopy)
            : base(schematicData)
        {
            // The sheet, instance id, parameter list and id generator are shared by reference with
            // the source.
            SchData = schematicData.SchData;
            SchDataInstanceId = schematicData.SchDataInstanceId;
            Parameters = schematicData.Parameters;
            SheetNumberParameter = schematicData.SheetNumberParameter;
            State = state;

            SchHandle = schematicData.SchHandle;
            IdGenerator = schematicData.IdGenerator;

            // Each schematic object is copied with MakeCopy and added through AddObject, which
            // rebuilds coreObjects and the side indexes from the copies and makes this instance
            // their owner.
            foreach (var sch in schematicData.schObjects.Objects)
            {
                AddObject(DesignUtils.SchematicUtils.MakeCopy(sch));
            }

            // The linker copy is given this instance as its owner.
            connectionLinker = new ConnectionLinker(schematicData.connectionLinker, this);

            netLabelsCollector = new NetLabelsCollector(schematicData.netLabelsCollector);
            crossSheetConnectorsCollector = new CrossSheetConnectorsCollector(schematicData.crossSheetConnectorsCollector);
            portsCollector = new PortsCollector(schematicData.portsCollector);
            powerObjectsCollector = new PowerObjectsCollector(schematicData.powerObjectsCollector);
            compileMasksCollector = new CompileMasksCollector(schematicData.compileMasksCollector);
            hiddenPinsCollector = new HiddenPinsCollector(schematicData.hiddenPinsCollector);

            filePath = schematicData.filePath;
            fileName = schematicData.fileName;
            name = schematicData.name;
            displaySystem = schematicData.displaySystem;

            // A new definitions wrapper is built over the source's HarnessDefs rather than reusing
            // the source's wrapper.
            HarnessDefinitions = new SchematicHarnessDefinitionsStatic(schematicData.HarnessDefinitions.HarnessDefs);

            SheetSizeX = schematicData.SheetSizeX;
            SheetSizeY = schematicData.SheetSizeY;
            SnapGridOn = schematicData.SnapGridOn;
            SnapGridSize = schematicData.SnapGridSize;
            CustomXZones = schematicData.CustomXZones;
            CustomYZones = schematicData.CustomYZones;
            DissolvedReuseBlockInfos = schematicData.DissolvedReuseBlockInfos;

            // Schematic data objects are immutable.
            this.ReuseBlocksInfosContainer = ReuseBlocksInfosContainer.CopyIfRequired(schematicData.ReuseBlocksInfosContainer);
            
            // Last step: the device flag and revision strings, the fields CopyData handles.
            CopyData(schematicData);
        }

        /// <summary>
        /// Shallow copy constructor.
        /// Shallow copy represents the same data as the original data.
        /// Shallow copy is created only when shared data isn't modified.
        /// Shared data is all collections. All other data is copied shallow.
        /// </summary>
        protected SchematicData(SchematicData schematicData, ProjectData projectOwner, SchematicDataState state)
            : base(schematicData)
        {
            // The owner is the project passed in, not the source's owner.
            SetOwner(projectOwner);
            SchData = schematicData.SchData;
            SchDataInstanceId = schematicData.SchDataInstanceId;
            Parameters = schematicData.Parameters;
            SheetNumberParameter = schematicData.SheetNumberParameter;
            State = state;
            SchHandle = schematicData.SchHandle;
            IdGenerator = schematicData.IdGenerator;
            // These assignments replace the fields' initial empty collections with the source's
            // own instances, so an object added or removed through either instance shows up in
            // both.
            coreObjects = schematicData.coreObjects;
            schObjects = schematicData.schObjects;
            sheetSymbols = schematicData.sheetSymbols;
            blankets = schematicData.blankets;
            textFrames = schematicData.textFrames;
            // The same linker instance as the source; a later UpdateLinker on either side only
            // swaps that side's reference.
            connectionLinker = schematicData.connectionLinker;
            netLabelsCollector = schematicData.netLabelsCollector;
            crossSheetConnectorsCollector = schematicData.crossSheetConnectorsCollector;
            portsCollector = schematicData.portsCollector;
            powerObjectsCollector = schematicData.powerObjectsCollector;
            compileMasksCollector = schematicData.compileMasksCollector;
            hiddenPinsCollector = schematicData.hiddenPinsCollector;

            filePath = schematicData.filePath;
            fileName = schematicData.fileName;
            name = schematicData.name;
            displaySystem = schematicData.displaySystem;

            // Like the deep copy, this builds a new definitions wrapper over the same HarnessDefs.
            HarnessDefinitions = new SchematicHarnessDefinitionsStatic(schematicData.HarnessDefinitions.HarnessDefs);

            SheetSizeX = schematicData.SheetSizeX;
            SheetSizeY = schematicData.SheetSizeY;
            SnapGridOn = schematicData.SnapGridOn;
            SnapGridSize = schematicData.SnapGridSize;
            CustomXZones = schematicData.CustomXZones;
            CustomYZones = schematicData.CustomYZones;
            DissolvedReuseBlockInfos = schematicData.DissolvedReuseBlockInfos;
            
            // Schematic data objects are immutable.
            this.ReuseBlocksInfosContainer = schematicData.ReuseBlocksInfosContainer;

            CopyData(schematicData);
        }

        public virtual TObjectId GetDocumentType() => TObjectId.eSheet;

        /// <summary>
        /// The shallow copy shares all collections with this instance and belongs to the given
        /// project.
        /// </summary>
        public virtual SchematicData CreateShallowCopy(ProjectData owner) =>
            new SchematicDataShallowCopy(this, owner);

        /// <summary>
        /// The deep copy keeps this instance's OriginalState.
        /// </summary>
        public virtual SchematicData CreateDeepCopy() => new SchematicDataDeepCopy(this);

        /// <summary>
        /// Copies schematic data except for object collections.
        /// </summary>
        /// <param name="other">copied schematic data</param>
        public void CopyData(SchematicData other)
        {
            // Only these four values are copied; object collections, collectors and sizes are left
            // untouched.
            IsDeviceSheet = other.IsDeviceSheet;
            RevisionGuid = other.RevisionGuid;
            RevisionName = other.RevisionName;
            ReuseBlockRevisionGuid = other.ReuseBlockRevisionGuid;
        }

        /// <summary>
        /// Both providers expose the live collections; the CoreObject and ConnectionLink mask
        /// checks pass coreObjects to the collector.
        /// </summary>
        public IObjectProvider CoreObjectProvider => coreObjects;

        public IObjectProvider ObjectProvider => schObjects;

        public CoreObject GetCoreObject(Layer2Id id) => coreObjects.GetObject(id);

        /// <summary>
        /// Returns null both for an unknown id and for an object of another type.
        /// </summary>
        public T GetCoreObject<T>(Layer2Id id) where T : CoreObject => coreObjects.GetObject(id) as T;

        /// <summary>
        /// Lazy: it walks the live dictionary, so adding or removing objects while enumerating
        /// throws InvalidOperationException.
        /// </summary>
        public IEnumerable<T> GetCoreObjectsByType<T>() where T : CoreObject
        {
            foreach (var obj in GetCoreObjects())
            {
                if (obj is T result)
                {
                    yield return result;
                }
            }
        }

        public IEnumerable<CoreObject> GetCoreObjects() => coreObjects.Objects;

        public SchematicObject GetObject(Layer2Id id) => schObjects.GetObject(id);

        public T GetObject<T>(Layer2Id id) where T : SchematicObject => schObjects.GetObject(id) as T;

        public IEnumerable<T> GetObjectsByType<T>() where T : SchematicObject
        {
            foreach (var obj in GetObjects())
            {
                if (obj is T result)
                {
                    yield return result;
                }
            }
        }

        public IEnumerable<SchematicObject> GetObjects() => schObjects.Objects;

        public IEnumerable<ILayer2PlaceableObject> GetObjectsBase() => GetObjects();

        public IEnumerable<SheetSymbol> GetSheetSymbols() => sheetSymbols.ValuesAsEnumerableWhenOftenEmpty();

        /// <summary>
        /// With the mask turned on, masked sheet symbols are left out.
        /// </summary>
        public IEnumerable<SheetSymbol> GetSheetSymbols(bool useCompileMask) =>
            !useCompileMask
                ? GetSheetSymbols()
                : sheetSymbols.Values.Where(ss => !IsMasked(ss));

        public IEnumerable<Blanket> GetBlankets() => blankets.ValuesAsEnumerableWhenOftenEmpty();

        public ConnectionLinker GetConnectionLinker() => connectionLinker;

        /// <summary>
        /// Replaces only this instance's reference; any shallow copy still holding the old linker
        /// keeps it.
        /// </summary>
        public void UpdateLinker(ConnectionLinker linker) => connectionLinker = linker;

        public ConnectionLink GetConnectionLink(Layer2Id connectionId) =>
            connectionLinker.GetConnectionLink(connectionId);

        public ILayer2ConnectionLink GetLayer2ConnectionLink(Layer2Id connectionId) =>
            GetConnectionLink(connectionId);

        public IEnumerable<ConnectionLink> GetConnectionLinksByType(ConnectionType connectionsType) =>
            connectionLinker.GetConnectionLinksByType(connectionsType);

        public IEnumerable<ConnectionLink> GetConnectionLinks() => connectionLinker.GetConnectionLinks();

        public NetLabelsCollector GetNetLabelsCollector() => netLabelsCollector;

        public CrossSheetConnectorsCollector GetCrossSheetConnectorsCollector() =>
            crossSheetConnectorsCollector;

        public PortsCollector GetPortsCollector() => portsCollector;

        public PowerObjectsCollector GetPowerObjectsCollector() => powerObjectsCollector;

        public CompileMasksCollector GetCompileMasksCollector() => compileMasksCollector;

        public HiddenPinsCollector GetHiddenPinsCollector() => hiddenPinsCollector;

        public string GetFilePath() => filePath;

        public string GetFileName() => fileName;

        public string GetName() => name;

        public TUnitSystem GetDisplaySystem() => displaySystem;

        /// <summary>
        /// Depends on the display system, so ChangeDisplayUnit can change the tolerance.
        /// </summary>
        public virtual int GetConnectivityTolerance() => displaySystem.GetConnectivityTolerance();

        /// <summary>
        /// True for sheet: Running, Flushing, Flushed, Opened.
        /// </summary>
        /// <remarks>
        /// For drawer document types will always return false.
        /// </remarks>
        public bool IsInStateThatSupportsScrapCompile([MaybeNullWhen(false)] out ISheet schSheet) =>
            (schSheet = SchData.GetOwner() as ISheet) != null &&
            !State.OneOf(SchematicDataState.DeepCopy, SchematicDataState.ShallowCopy);

        /// <summary>
        /// If the id is already in coreObjects, Dictionary.Add throws there and schObjects is not
        /// touched.
        /// </summary>
        public void AddObject(SchematicObject obj)
        {
            AddObjectInternal(obj);
            schObjects.Add(obj);
        }

        /// <summary>
        /// Registers the object in coreObjects, then in at most one side index, taking the first
        /// type that matches in the order sheet symbol, blanket, text frame.
        /// </summary>
        private void AddObjectInternal(CoreObject obj)
        {
            coreObjects.Add(obj);

            if (obj is SheetSymbol ss)
                sheetSymbols.TryAdd(ss.Id, ss);
            else if (obj is Blanket b)
                blankets.TryAdd(b.Id, b);
            else if (obj is TextFrame tf)
                textFrames.TryAdd(tf.Id, tf);

            // Sub-objects go into coreObjects only, so GetCoreObject finds them but GetObject does
            // not. Their owner is not set here, yet RemoveObject finds them by OwnerObject.
            if (obj is IComplexObject<CoreObject> complexObject)
            {
                foreach (var subObject in complexObject.GetObjects())
                {
                    coreObjects.Add(subObject);
                }
            }

            // Only the top-level object is given this instance as its owner.
            obj.SetOwner(this);
        }

        /// <summary>
        /// An unknown id returns null and changes nothing.
        /// </summary>
        public SchematicObject RemoveObject(Layer2Id id)
        {
            schObjects.Remove(id, out var removedObject);

            if (removedObject != null)
            {
                coreObjects.Remove(removedObject.Id);

                if (removedObject is SheetSymbol ss)
                    sheetSymbols.TryRemove(ss.Id, out _);
                else if (removedObject is Blanket b)
                    blankets.TryRemove(b.Id, out _);
                else if (removedObject is TextFrame tf)
                    textFrames.TryRemove(tf.Id, out _);
            }

            // Sub-objects are found by scanning all core objects for those owned by the removed
            // complex object, which costs time linear in the object count.
            if (removedObject is IComplexObject<CoreObject> complexObject)
            {
                // We need to remove complex object sub objects.
                var subObjectsIds = new List<Layer2Id>();
                foreach (var obj in coreObjects.Objects)
                {
                    if (obj.OwnerObject == complexObject)
                    {
                        subObjectsIds.Add(obj.Id);
                    }
                }

                // Ids are gathered first because removing from the dictionary while enumerating
                // its values would throw.
                foreach (var subObjectId in subObjectsIds)
                {
                    coreObjects.Remove(subObjectId);
                }
            }

            return removedObject;
        }

        /// <summary>
        /// Should be called only for original schematic data.
        /// </summary>
        public void UpdateObject(SchematicObject schObject)
        {
            // Removing first clears the old entry and its sub-objects, so AddObject does not hit a
            // duplicate id. For an id not yet present, RemoveObject returns null and the object is
            // simply added.
            RemoveObject(schObject.Id);
            AddObject(schObject);
        }

        /// <summary>
        /// Both checks look for the name among the collector's occurrence keys; the key comparison
        /// is whatever the collector's dictionary uses.
        /// </summary>
        public bool HasAnyPowerObjectWithGivenName(string nameToCheck) => powerObjectsCollector.Occurrences.ContainsKey(nameToCheck);

        public bool HasAnyHiddenPinWithGivenHiddenNetName(string nameToCheck) => hiddenPinsCollector.Occurrences.ContainsKey(nameToCheck);

        public void SetFilePath(string newFilePath)
        {
            filePath = newFilePath;
            fileName = PathHelper.GetFileName(newFilePath);
            name = PathHelper.GetFileNameWithoutExtension(newFilePath);

            // Lets the harness definitions follow the new path.
            HarnessDefinitions?.RefreshHarnessFilePath();
        }

        /// <summary>
        /// The first parameter named SheetNumber in any letter case wins; for example "sheetnumber"
        /// matches.
        /// </summary>
        public void SetParameters(IReadOnlyList<Parameter> parameters)
        {
            Parameters = parameters;
            Parameter sheetNumberParameter = parameters.FirstOrDefault(parameter =>
                parameter.Name.Equals("SheetNumber", StringComparison.OrdinalIgnoreCase));
            if (sheetNumberParameter != null)
            {
                SheetNumberParameter = sheetNumberParameter;
                return;
            }

            // The placeholder has empty texts and is not added to Parameters, so GetFieldObjects
            // never returns it.
            var parameterDataModel = new SchDataParameter(null!, TObjectId.eParameter);
            SheetNumberParameter = DataModelUtils.CreateParameter(parameterDataModel, string.Empty, string.Empty, string.Empty);
        }

        public string GetSheetNumber()
        {
            var result = SheetNumberParameter.Value;
            // A value that IsAsterisk accepts is reported as an empty sheet number.
            if (result.IsAsterisk())
                result = string.Empty;
            return result;
        }

        /// <summary>
        /// Change display unit of the sheet. Returns true when display unit has changed.
        /// </summary>
        public bool ChangeDisplayUnit(TUnit displayUnit)
        {
            // The unit systems are compared, not the units, so a unit that maps to the current
            // system returns false and changes nothing.
            var newDisplaySystem = displayUnit.ToUnitSystem();
            if (displaySystem != newDisplaySystem)
            {
                displaySystem = newDisplaySystem;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Every IsMasked overload delegates to the compile-mask collector; the CoreObject and
        /// ConnectionLink overloads also hand it the coreObjects provider.
        /// </summary>
        public bool IsMasked(Box2 boundingBox) => compileMasksCollector.IsMasked(boundingBox);

        public bool IsMasked(Junction junction) => compileMasksCollector.IsMasked(junction);

        public bool IsMasked(Segment segment) => compileMasksCollector.IsMasked(segment);

        public bool IsMasked(CoreObject coreObject) => compileMasksCollector.IsMasked(coreObject, CoreObjectProvider);

        public bool IsMasked(PinBase pinBase) => compileMasksCollector.IsMasked(pinBase);

        public bool IsMasked(DirectiveObject directiveObject) =>
            compileMasksCollector.IsMasked(directiveObject);

        public bool IsMasked(SchematicObject obj) => compileMasksCollector.IsMasked(obj);

        public bool IsMasked(ConnectionLink connectionLink) =>
            compileMasksCollector.IsMasked(connectionLink, CoreObjectProvider);

        /// <summary>
        /// Stamps the change time, then notifies the owning project only when the owner is a
        /// ProjectData.
        /// </summary>
        public void DataChanged()
        {
            LastChangeTime = DateTime.UtcNow;
            GetProject()?.ProjectDataChanged();
        }

        /// <summary>
        /// Null when the owner is not a ProjectData, for example before an owner is set.
        /// </summary>
        public ProjectData GetProject() => OwnerObject as ProjectData;

        /// <summary>
        /// Both ends are inclusive: with SheetSizeX of 1000, x of 0 and 1000 are in range, while -1
        /// and 1001 are not.
        /// </summary>
        public bool IsInRange(int x, int y) => x >= 0 && y >= 0 && x <= SheetSizeX && y <= SheetSizeY;

        public Box2 GetBoundingBox() => new Box2(0, 0, SheetSizeX, SheetSizeY);

        public int Grid => SnapGridSize;

        public int MinX => 0;

        public int MaxX => SheetSizeX;

        public int MinY => 0;

        public int MaxY => SheetSizeY;

        /// <summary>
        /// Only the sheet parameters are field objects.
        /// </summary>
        public IEnumerable<ICanvasObject> GetFieldObjects() => Parameters;

        public ICanvasObject GetFieldObject(Layer2Id id) => Parameters.FirstOrDefault(p => p.Id == id);

        /// <summary>
        /// Only text frames registered through the side index are checked.
        /// </summary>
        public bool HasAnyTextsWithLinks() => textFrames.Values.Any(t => t.HasAnyLinks());

        /// <summary>
        /// Sums link counts per object across frames that have links; for example a frame with
        /// {A:2} and another with {A:3, B:1} give {A:5, B:1}.
        /// </summary>
        public Dictionary<TWorkspaceObjectId, int> GetLinksInTextFrameCountByObjectId()
        {
            var linksCountByObjectId = new Dictionary<TWorkspaceObjectId, int>();
            foreach (TextFrame t in textFrames.Values.Where(t => t.HasAnyLinks()))
            {
                foreach (var kvp in t.GetLinksCountByObjectId())
                {
                    if (linksCountByObjectId.ContainsKey(kvp.Key))
                    {
                        linksCountByObjectId[kvp.Key] += kvp.Value;
                    }
                    else
                    {
                        linksCountByObjectId[kvp.Key] = kvp.Value;
                    }
                }
            }

            return linksCountByObjectId;
        }

        public ObstaclesFactory CreateObstaclesFactory()
        {
            // The factory gets the snap grid size and this instance as its canvas.
            return new SchObstaclesFactory(Grid, this);
        }

        public TObjectId GetConnectionObjectId(ILayer2Connection connection)
        {
            // Any connection type not listed is reported as a net.
            return connection switch
            {
                Net => TObjectId.eSCH_Net,
                Bus => TObjectId.eBus,
                SignalHarness => TObjectId.eSignalHarness,
                _ => TObjectId.eSCH_Net
            };
        }

        /// <summary>
        /// A connection that is not an empty placeholder comes back unchanged. A placeholder's pin
        /// ids are appended to connectedPins, and a real connection of the matching kind is created
        /// under the same id. Any other placeholder kind returns null, though its pins have already
        /// been appended.
        /// </summary>
        public ILayer2Connection PrepareConnection(ILayer2Connection connection, List<Layer2Id> connectedPins, ISchDocument documentOwner,
            IModelEditHandler editHandler)
        {
            if (!(connection is IConnectionEmpty connectionEmpty))
                return connection;

            connectedPins.AddRange(connection.GetConnectedPinsIds());

            switch (connectionEmpty)
            {
                case NetEmpty _:
                    return CreateConnection(connection.Id, TObjectId.eSCH_Net, documentOwner, editHandler);
                case BusEmpty _:
                    return CreateConnection(connection.Id, TObjectId.eBus, documentOwner, editHandler);
                case SignalHarnessEmpty _:
                    return CreateConnection(connection.Id, TObjectId.eSignalHarness, documentOwner, editHandler);
            }

            return null;
        }

        /// <summary>
        /// Any type other than net, bus or signal harness returns null before anything is created
        /// or registered.
        /// </summary>
        public ILayer2Connection CreateConnection(Layer2Id id, TObjectId type, ISchDocument document,
            IModelEditHandler editHandler)
        {
            Connection connection;
            switch (type)
            {
                case TObjectId.eSCH_Net:
                    connection = new Net(id);
                    break;
                case TObjectId.eBus:
                    connection = new Bus(id);
                    break;
                case TObjectId.eSignalHarness:
                    connection = new SignalHarness(id);
                    break;
                default:
                    return null;
            }

            // With no document the unit system falls back to unknown.
            TUnitSystem us = document?.GetState_UnitSystem() ?? TUnitSystem.eUnknownSystem;
            // When no graphical object comes back, the connection is still passed to the edit
            // handler, but without sheet data.
            IGraphicalObject obj = ObjectsFactory.Instance.GetGlobalCopy<IGraphicalObject>(type, us);
            if (obj != null)
            {
                Logger.Info("Create new L1 connection {0}: {1}", type, connection.GetUniqueId());
                // The graphical object takes the connection's unique id, linking the two.
                obj.SetState_UniqueId(connection.GetUniqueId());

                ISchDataGraphicalObject schDataModel = (obj as IDataObjectOwner)?.GetDataObject() as ISchDataGraphicalObject;
                connection.SetSchData(schDataModel);

                // The end-modify broadcast is sent only when a robot manager is registered.
                IoCProvider.ResolveOptional<IRobotManager>()?.SendMessage(obj, Rt_Schematic.Consts.c_BroadCast,
                    SchEventId.SCH_EV_ENDMODIFY, Rt_Schematic.Consts.c_NoEventData);

                if (document != null)
                {
                    document.I_RegisterInDocument(obj);
                }
            }

            (editHandler as ModelEditHandler).AddOrUpdateObject(connection);

            return connection;
        }

        public string DocumentId => Id.ToString();

        public string FilePath => filePath;

        /// <summary>
        /// These three properties forward straight to the sheet.
        /// </summary>
        public bool IsNewDocument => SchData.IsNewDocument;

        public int MinorVersion => SchData.GetMinorVersion();

        public string FileVersionInfo => SchData.GetFileVersionInfo();

        public FileVersionDocumentType FileVersionDocumentType => FileVersionDocumentType.SchDoc;

        /// <summary>
        /// This collection stores all core objects except embedded.
        /// </summary>
        /// <typeparam name="T">Type of collection element.</typeparam>
        private class ObjectCollection<T> : IObjectProvider where T : CoreObject
        {
            /// <summary>
            /// All objects except embedded (e.g. directives).
            /// </summary>
            private readonly Dictionary<Layer2Id, T> objects = new Dictionary<Layer2Id, T>();

            /// <summary>
            /// A live view of the dictionary values, so it reflects later adds and removes.
            /// </summary>
            public Dictionary<Layer2Id, T>.ValueCollection Objects => objects.Values;

            public void Add(T obj)
            {
                // Throws ArgumentException when the id is already present.
                objects.Add(obj.Id, obj);
            }

            public T GetObject(Layer2Id id)
            {
                // A missing id gives the default value, null.
                objects.TryGetValue(id, out var schObject);
                return schObject;
            }

            CoreObject IObjectProvider.GetObject(Layer2Id id)
            {
                return GetObject(id);
            }

            public bool Remove(Layer2Id key)
            {
                return objects.Remove(key);
            }

            /// <summary>
            /// Reports false and a null value when the id is missing.
            /// </summary>
            public bool Remove(Layer2Id key, [MaybeNullWhen(false)] out T value)
            {
                return objects.Remove(key, out value);
            }
        }
    }

    /// <summary>
    /// State is always DeepCopy through the base constructor, while OriginalState comes from the
    /// source. For example, copying an original in state Opened gives OriginalState Opened, and a
    /// copy of that copy still reports Opened.
    /// </summary>
    public sealed class SchematicDataDeepCopy : SchematicData
    {
        public override SchematicDataState OriginalState { get; }

        public SchematicDataDeepCopy(SchematicData schematic)
            : base(schematic, SchematicDataState.DeepCopy)
        {
            OriginalState = schematic.OriginalState;
        }
    }
}
