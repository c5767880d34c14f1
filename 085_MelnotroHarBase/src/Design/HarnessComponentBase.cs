/*
 * Builds a read-only snapshot of a harness component from its schematic data object. The first
 * constructor reads each value once and replaces missing text with an empty string. The second
 * constructor copies another snapshot. Subclasses supply the pins through GetSubObjects, which
 * GetConnectLocations relies on to report connection points. Parameters and implementations are
 * wrapped in harness-side objects, and those wrappers are rebuilt for each copy.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.DataModel.Objects.Extensions;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Design.Interfaces;
using Melnotro.Sch.Layer2Base.Utils;
using RT_Workspace;
using IHarnessComponent = Melnotro.Har.Base.Design.Interfaces.IHarnessComponent;

namespace Melnotro.Har.Base.Design;

public abstract class HarnessComponentBase : PlaceableObject, IHarnessComponent,
    IComplexObject<HarnessPinBase>, IDesignatorOwner, IConnectLocations, IHarnessParametrizedVaultItem,
    IHarnessVaultItem, IHarnessAssociatedPartsOwner
{
    /// <summary>
    /// Narrows the base data object to the harness component interface; the as-cast gives null for
    /// any other type, and the ! only silences the nullable warning.
    /// </summary>
    public new ISchDataHarnessComponent DataObject => (base.DataObject as ISchDataHarnessComponent)!;
    public string Designator { get; }
    public IReadOnlyList<HarnessParameter> Parameters { get; }
    public IReadOnlyList<IHarnessParameter> HarnessParameters => Parameters;
    public IReadOnlyList<HarnessImplementation> Implementations { get; }
    public Point DesignatorLocation { get; }
    public string SourceLibraryName { get; }
    public string ComponentDescription { get; }
    public TComponentKind ComponentKind { get; }
    public bool IsGenericComponent { get; }
    public int AllPinCount { get; }
    public string DesignItemId { get; }
    public string VaultGUID { get; }
    public string ItemGUID { get; }
    public string RevisionGUID { get; }
    public string LibReference { get; }
    public string Footprint { get; }
    public string Comment { get; }
    public bool UseLibraryName { get; }
    public bool UseDBTableName { get; }
    public string DatabaseTableName { get; }
    public int CurrentPartId { get; }
    public bool PartIdLocked { get; }
    public HarnessParameter? CommentParameter { get; }

    protected HarnessComponentBase(Layer2Id id, ISchDataHarnessComponent dataObject, string? designator) : base(id,
        dataObject)
    {
        // An explicit designator argument takes precedence over the designator text stored on the
        // data object; when both are null the result is an empty string.
        Designator = designator ?? dataObject.GetDesignator().GetText() ?? string.Empty;
        // Each collected data parameter is wrapped in a HarnessParameter owned by this component,
        // and ToList materializes them now so later reads do not rerun the collection.
        Parameters = Layer1Utils.CollectParameters(dataObject,
                (id, dataParameter) => new HarnessParameter(id, dataParameter, this))
            .ToList();
        DesignatorLocation = dataObject.GetDesignator().GetLocation().ToPoint();
        SourceLibraryName = dataObject.GetSourceLibraryName() ?? string.Empty;
        ComponentDescription = dataObject.GetComponentDescription() ?? string.Empty;
        ComponentKind = dataObject.GetComponentKind();
        IsGenericComponent = dataObject.IsGenericComponent();
        AllPinCount = dataObject.GetAllPinCount();
        DesignItemId = dataObject.GetDesignItemId() ?? string.Empty;
        VaultGUID = dataObject.GetVaultGUID() ?? string.Empty;
        ItemGUID = dataObject.GetItemGUID() ?? string.Empty;
        RevisionGUID = dataObject.GetRevisionGUID() ?? string.Empty;
        LibReference = dataObject.GetLibReference() ?? string.Empty;
        // Uses the model name of the current PCBLIB implementation; when there is no such
        // implementation or its model name is null, the footprint falls back to LibReference, so
        // no PCBLIB model with LibReference "R1K" gives Footprint "R1K".
        Footprint = Layer1Utils.GetCurrentImplementation(dataObject, "PCBLIB")?.GetModelName() ?? LibReference;
        Comment = dataObject.GetComment().GetText() ?? string.Empty;
        UseLibraryName = dataObject.GetUseLibraryName();
        UseDBTableName = dataObject.GetUseDBTableName();
        DatabaseTableName = dataObject.GetDatabaseTableName() ?? string.Empty;
        CurrentPartId = dataObject.GetCurrentPartID();
        PartIdLocked = dataObject.GetPartIdLocked();
        Implementations = Layer1Utils.GetObjects<ISchDataImplementation>(dataObject)
            .Select(dataImplementation => new HarnessImplementation(dataImplementation)).ToList();
        // Created from the comment object rather than picked out of Parameters, and nullable, so
        // callers must handle a component without a comment parameter.
        CommentParameter =
            Layer1Utils.CreateParameter(dataObject.GetComment(),
                (id, dataParameter) => new HarnessParameter(id, dataParameter, this));
    }

    /// <summary>
    /// Scalar values are taken over as they are, while each parameter and implementation is rebuilt
    /// as a new wrapper, so the copy's Parameters are owned by the copy and not by the source.
    /// </summary>
    protected HarnessComponentBase(HarnessComponentBase harnessComponentBase) : base(harnessComponentBase)
    {
        Designator = harnessComponentBase.Designator;
        Parameters = harnessComponentBase.Parameters
            .Select(parameter => new HarnessParameter(parameter, this))
            .ToList();
        DesignatorLocation = harnessComponentBase.DesignatorLocation;
        SourceLibraryName = harnessComponentBase.SourceLibraryName;
        ComponentDescription = harnessComponentBase.ComponentDescription;
        ComponentKind = harnessComponentBase.ComponentKind;
        IsGenericComponent = harnessComponentBase.IsGenericComponent;
        AllPinCount = harnessComponentBase.AllPinCount;
        DesignItemId = harnessComponentBase.DesignItemId;
        VaultGUID = harnessComponentBase.VaultGUID;
        ItemGUID = harnessComponentBase.ItemGUID;
        RevisionGUID = harnessComponentBase.RevisionGUID;
        LibReference = harnessComponentBase.LibReference;
        Footprint = harnessComponentBase.Footprint;
        Comment = harnessComponentBase.Comment;
        UseLibraryName = harnessComponentBase.UseLibraryName;
        UseDBTableName = harnessComponentBase.UseDBTableName;
        DatabaseTableName = harnessComponentBase.DatabaseTableName;
        CurrentPartId = harnessComponentBase.CurrentPartId;
        PartIdLocked = harnessComponentBase.PartIdLocked;
        Implementations = harnessComponentBase.Implementations
            .Select(implementation => new HarnessImplementation(implementation)).ToList();
        // Reused as the same instance rather than rebuilt like Parameters, so the copy and the
        // source share one comment parameter.
        CommentParameter = harnessComponentBase.CommentParameter;
    }

    public abstract IHarnessComponent CreateComponent(ISchDataHarnessComponent dataComponent, string? designator);
    public abstract IReadOnlyList<IHarnessPin> HarnessPins { get; }
    public abstract IReadOnlyList<IHarnessAssociatedPart> HarnessAssociatedParts { get; }
    public abstract HarnessPinBase GetSubObject(Layer2Id subObjectId);
    public abstract IEnumerable<HarnessPinBase> GetSubObjects();

    /// <summary>
    /// Lazily yields one pair per pin returned by GetSubObjects, pairing the pin's id with its
    /// location, so the result reflects the pins present when it is enumerated.
    /// </summary>
    public IEnumerable<(Layer2Id uniqueId, Point point)> GetConnectLocations()
    {
        foreach (var hp in GetSubObjects())
        {
            yield return (hp.Id, hp.Location);
        }
    }

    public int GetPartsCount()
    {
        // Reports one less than the data object's part count, so a reported 4 gives 3 and a
        // reported 0 gives -1.
        return DataObject.GetPartCount() - 1;
    }
}
