/*
 * Holds the in-memory model of a harness document. It keeps the sheet size, units, grid and
 * parameters read from the data object, plus registries keyed by id for placed objects, their
 * canvas sub-objects and non-canvas objects. The registries are private, so objects enter and
 * leave only through the add and remove methods, which keep the registries aligned and set or
 * clear each object's owner. CreateDocumentCopy chooses between a copy that shares the registries
 * (Base) and one that rebuilds every object through subclass factories (Extended). Size and
 * unit-system updates report whether anything changed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Melnotro.Edp.Interfaces.SchematicInterfaces;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.DataModel.Utils;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Interfaces;
using Melnotro.Sch.Layer2Base.Router;
using Melnotro.Sch.Layer2Base.Utils;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Har.Base.Design;

public abstract class HarnessDocument : CoreObject, IHarnessDocument, IDataProvider, IRouteCanvas,
    IFileVersionDocumentData
{
    public ISchDataHarnessDocument DataObject { get; }
    public IIdGenerator IdGenerator { get; }
    public string FilePath { get; set; }
    public TUnitSystem UnitSystem { get; private set; }
    public THarnessLengthUnit LengthUnit { get; private set; }
    public int SizeX { get; private set; }
    public int SizeY { get; private set; }
    public int CustomXZones { get; set; }
    public int CustomYZones { get; set; }
    public int SnapGridSize { get; set; }
    public HarnessDocumentState State { get; set; }
    /// <summary>
    /// A document built from a data object leaves originalState null and reports its own State.
    /// Copies inherit the source's OriginalState, so a None document copied to Base and then to
    /// Extended still reports None.
    /// </summary>
    public HarnessDocumentState OriginalState => originalState ?? State;
    public IReadOnlyList<HarnessParameter> Parameters { get; private set; }
    public int Grid => SnapGridSize;
    public int MinX => 0;
    public int MaxX => SizeX;
    public int MinY => 0;
    public int MaxY => SizeY;

    /// <summary>
    /// Holds every placeable object plus the sub-objects of complex ones, while PlaceableObjects
    /// holds only the top-level objects; AddObject and RemoveObject keep the two in step.
    /// </summary>
    private Dictionary<Layer2Id, CoreCanvasObject> CoreCanvasObjects { get; } = new();
    private Dictionary<Layer2Id, PlaceableObject> PlaceableObjects { get; } = new();
    private Dictionary<Layer2Id, CoreNonCanvasObject> CoreNonCanvasObjects { get; } = new();

    private readonly HarnessDocumentState? originalState;

    protected HarnessDocument(Layer2Id id, ISchDataHarnessDocument dataObject, IIdGenerator idGenerator,
        string filePath) : base(id)
    {
        DataObject = dataObject;
        IdGenerator = idGenerator;
        FilePath = filePath;
        UnitSystem = EnumUtils.ToUnitSystem(dataObject.GetDisplayUnit());
        LengthUnit = dataObject.LengthUnit;
        (SizeX, SizeY, CustomXZones, CustomYZones, _) = dataObject.GetBoundaries();
        SnapGridSize = dataObject.GetSnapGridSize();
        State = HarnessDocumentState.None;
        SetParameters(Layer1Utils.CollectParameters(dataObject,
            (paramId, dataParam) => new HarnessParameter(paramId, dataParam, this)).ToList());
    }

    /// <summary>
    /// A Base copy shares the three registries and the parameter list with the source, so adds and
    /// removals in either document show up in both. Any other state rebuilds each object through
    /// the subclass copy factories and re-adds it, which makes this document the owner and
    /// registers the sub-objects again.
    /// </summary>
    protected HarnessDocument(HarnessDocument harnessDocument, HarnessDocumentState state) : base(harnessDocument)
    {
        DataObject = harnessDocument.DataObject;
        IdGenerator = harnessDocument.IdGenerator;
        FilePath = harnessDocument.FilePath;
        UnitSystem = harnessDocument.UnitSystem;
        LengthUnit = harnessDocument.LengthUnit;
        SizeX = harnessDocument.SizeX;
        SizeY = harnessDocument.SizeY;
        CustomXZones = harnessDocument.CustomXZones;
        CustomYZones = harnessDocument.CustomYZones;
        SnapGridSize = harnessDocument.SnapGridSize;
        State = state;
        originalState = harnessDocument.OriginalState;
        if (state == HarnessDocumentState.Base)
        {
            CoreCanvasObjects = harnessDocument.CoreCanvasObjects;
            PlaceableObjects = harnessDocument.PlaceableObjects;
            CoreNonCanvasObjects = harnessDocument.CoreNonCanvasObjects;
            Parameters = harnessDocument.Parameters;
            return;
        }
        // Re-adding through AddObject, rather than copying the dictionaries, keeps
        // CoreCanvasObjects consistent with the sub-objects the copied objects report.
        foreach (var placeableObject in harnessDocument.PlaceableObjects.Values)
        {
            AddObject(CreateObjectCopy(placeableObject));
        }
        foreach (var coreNonCanvasObject in harnessDocument.CoreNonCanvasObjects.Values)
        {
            AddNonCanvasObject(CreateNonCanvasObjectCopy(coreNonCanvasObject));
        }
        // Parameters are rewrapped with this document as owner, matching the non-shared path
        // above.
        Parameters = harnessDocument.Parameters
            .Select(parameter => new HarnessParameter(parameter, this))
            .ToList();
    }

    protected abstract HarnessDocument CreateDocumentCopy(HarnessDocumentState state);
    public abstract PlaceableObject CreateObjectCopy(PlaceableObject placeableObject);
    public abstract CoreNonCanvasObject CreateNonCanvasObjectCopy(CoreNonCanvasObject coreNonCanvasObject);
    public abstract ObstaclesFactory CreateObstaclesFactory();
    public abstract TObjectId GetConnectionObjectId(ILayer2Connection connection);

    public abstract ILayer2Connection PrepareConnection(ILayer2Connection connection, List<Layer2Id> connectedPins,
        ISchDocument documentOwner, IModelEditHandler editHandler);

    public abstract ILayer2Connection CreateConnection(Layer2Id id, TObjectId type, ISchDocument document,
        IModelEditHandler editHandler);

    public abstract ILayer2ConnectionLink? GetLayer2ConnectionLink(Layer2Id connectionId);
    public abstract FileVersionDocumentType FileVersionDocumentType { get; }

    public HarnessDocument CreateDocumentCopy(bool isDeepCopyRequired)
    {
        // true yields an Extended copy with rebuilt objects; false yields a Base copy that shares
        // the source's registries.
        return CreateDocumentCopy(isDeepCopyRequired ? HarnessDocumentState.Extended : HarnessDocumentState.Base);
    }

    /// <summary>
    /// Returns true only when the unit system actually changed, so callers can skip follow-up work
    /// otherwise.
    /// </summary>
    public bool UpdateUnitSystemIfNeeded(TUnitSystem unitSystem)
    {
        if (UnitSystem == unitSystem)
        {
            return false;
        }
        UnitSystem = unitSystem;
        return true;
    }

    public void UpdateLengthUnitIfNeeded(THarnessLengthUnit lengthUnit)
    {
        if (LengthUnit == lengthUnit)
        {
            return;
        }
        LengthUnit = lengthUnit;
    }

    public Box2 GetBoundingBox() => new Box2(0, 0, SizeX, SizeY);

    /// <summary>
    /// Returns false when both sizes already match; otherwise both are overwritten together and
    /// true is returned, so 1000x800 updated to 1000x900 returns true.
    /// </summary>
    public bool UpdateSizesIfNeeded(int sizeX, int sizeY)
    {
        if (SizeX == sizeX && SizeY == sizeY)
        {
            return false;
        }
        SizeX = sizeX;
        SizeY = sizeY;
        return true;
    }

    public CoreCanvasObject? GetCoreCanvasObject(Layer2Id coreCanvasObjectId)
    {
        CoreCanvasObjects.TryGetValue(coreCanvasObjectId, out var coreCanvasObject);
        return coreCanvasObject;
    }

    /// <summary>
    /// Returns the live value collection, so it reflects later adds and removals, and changing the
    /// registry while enumerating it throws InvalidOperationException.
    /// </summary>
    public Dictionary<Layer2Id, CoreCanvasObject>.ValueCollection GetCoreCanvasObjects() => CoreCanvasObjects.Values;

    public IEnumerable<T> GetCoreCanvasObjectsByType<T>()
    {
        return GetCoreCanvasObjects().OfType<T>();
    }

    public PlaceableObject? GetPlaceableObject(Layer2Id placeableObjectId)
    {
        PlaceableObjects.TryGetValue(placeableObjectId, out var placeableObject);
        return placeableObject;
    }

    public Dictionary<Layer2Id, PlaceableObject>.ValueCollection GetPlaceableObjects() => PlaceableObjects.Values;

    public IEnumerable<T> GetPlaceableObjectsByType<T>()
    {
        return GetPlaceableObjects().OfType<T>();
    }

    /// <summary>
    /// Sets the owner before registering. Dictionary.Add throws ArgumentException on a duplicate
    /// id, which leaves the owner and any entries added before the failure in place. Sub-objects
    /// are registered only for objects implementing IComplexObject&lt;CoreCanvasObject&gt;.
    /// </summary>
    public void AddObject(PlaceableObject placeableObject)
    {
        placeableObject.OwnerObject = this;
        var placeableObjectId = placeableObject.Id;
        CoreCanvasObjects.Add(placeableObjectId, placeableObject);
        PlaceableObjects.Add(placeableObjectId, placeableObject);
        if (placeableObject is IComplexObject<CoreCanvasObject> complexObject)
        {
            foreach (var coreCanvasObject in complexObject.GetSubObjects())
            {
                CoreCanvasObjects.Add(coreCanvasObject.Id, coreCanvasObject);
            }
        }
    }

    /// <summary>
    /// An unknown id is ignored. Sub-object ids are taken from GetSubObjects at removal time, so
    /// they must still match the ones AddObject registered; the owner is cleared last.
    /// </summary>
    public void RemoveObject(Layer2Id placeableObjectId)
    {
        if (!PlaceableObjects.TryGetValue(placeableObjectId, out var placeableObject))
        {
            return;
        }
        CoreCanvasObjects.Remove(placeableObjectId);
        PlaceableObjects.Remove(placeableObjectId);
        if (placeableObject is IComplexObject<CoreCanvasObject> complexObject)
        {
            foreach (var coreCanvasObject in complexObject.GetSubObjects())
            {
                CoreCanvasObjects.Remove(coreCanvasObject.Id);
            }
        }
        placeableObject.OwnerObject = null;
    }

    public CoreNonCanvasObject? GetCoreNonCanvasObject(Layer2Id coreNonCanvasObjectId)
    {
        CoreNonCanvasObjects.TryGetValue(coreNonCanvasObjectId, out var coreNonCanvasObject);
        return coreNonCanvasObject;
    }

    public Dictionary<Layer2Id, CoreNonCanvasObject>.ValueCollection GetCoreNonCanvasObjects() =>
        CoreNonCanvasObjects.Values;

    public IEnumerable<T> GetCoreNonCanvasObjectsByType<T>()
    {
        return GetCoreNonCanvasObjects().OfType<T>();
    }

    /// <summary>
    /// Non-canvas objects live only in their own registry and never in CoreCanvasObjects; a
    /// duplicate id throws from Dictionary.Add after the owner has already been set.
    /// </summary>
    public void AddNonCanvasObject(CoreNonCanvasObject coreNonCanvasObject)
    {
        coreNonCanvasObject.OwnerObject = this;
        CoreNonCanvasObjects.Add(coreNonCanvasObject.Id, coreNonCanvasObject);
    }

    public void RemoveNonCanvasObject(Layer2Id coreNonCanvasObjectId)
    {
        if (!CoreNonCanvasObjects.TryGetValue(coreNonCanvasObjectId, out var coreNonCanvasObject))
        {
            return;
        }
        CoreNonCanvasObjects.Remove(coreNonCanvasObjectId);
        coreNonCanvasObject.OwnerObject = null;
    }

    public void SetParameters(IReadOnlyList<HarnessParameter> parameters)
    {
        Parameters = parameters;
    }

    /// <summary>
    /// Returns a new list snapshot, unlike GetPlaceableObjects, so callers may add or remove
    /// objects while iterating the result.
    /// </summary>
    public IEnumerable<PlaceableObject> GetPlacableObjects()
    {
        return new List<PlaceableObject>(PlaceableObjects.Values);
    }

    public ISchDataDocument SchDataDocument => DataObject;

    public IEnumerable<ILayer2PlaceableObject> GetObjectsBase()
    {
        return GetPlacableObjects();
    }

    /// <summary>
    /// Both bounds are inclusive: with SizeX 1000, x = 0 and x = 1000 are in range while -1 and
    /// 1001 are not.
    /// </summary>
    public bool IsInRange(int x, int y) => x is >= 0 && y is >= 0 && x <= SizeX && y <= SizeY;
    public string DocumentId => Id.ToString();
    public bool IsNewDocument => DataObject.IsNewDocument;
    public int MinorVersion => DataObject.GetMinorVersion();
    public string FileVersionInfo => DataObject.GetFileVersionInfo();
}
