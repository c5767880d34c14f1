/*
 * Represents a harness wire built from several partial wires, with its own segments and wire-break
 * ids, whose two ends must both be connected. The constructor resolves each end's connected object
 * through the supplied provider and then links the inline splices, wire labels, shields, twists
 * and cables listed on the data object. Edits to parameters, the comment, colors or the library
 * component are pushed to the partial wires through one shared Synchronize routine. For each
 * partial wire, that routine opens the wiring-diagram document holding it and finds the live data
 * object. It skips wires that already match, applies the change between modify broadcasts and
 * marks the document modified.
 */
using Melnotro.Edp.Interfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.Harness;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.Objects;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using RT_ClientServerInterface;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Har.WiringDiagram.Design;

public sealed class HarnessCompoundWire : HarnessWire, IHarnessCompoundWire
{
    /// <summary>
    /// One shared two-element list handed to the base constructor by every instance; the real end
    /// connections are made by id in the constructor, not from these points.
    /// </summary>
    private static readonly IReadOnlyList<Point> EndJunctionsPoints = [Point.Empty, Point.Empty];

    /// <summary>
    /// Returned as supplied by GetSegments, in the caller's order.
    /// </summary>
    private readonly IReadOnlyList<HarnessSegment> _segments;

    public HarnessCompoundWire(Layer2Id id, ISchDataHarnessWire dataObject, List<HarnessWire> partialWires,
                               IReadOnlyList<Layer2Id> partialWiresIds, IReadOnlyList<Layer2Id> wireBreaksIds,
                               IReadOnlyList<HarnessSegment> segments, Func<Layer2Id, CoreCanvasObject> dataProvider)
        : base(id, dataObject, EndJunctionsPoints)
    {
        PartialWiresIds = partialWiresIds;
        WireBreaksIds = wireBreaksIds;
        PartialWires = partialWires;
        _segments = segments;

        // Both ends are mandatory: an empty id or an unsupported object type throws
        // ArgumentException, so construction fails. EndVertex1 maps to the first end junction and
        // EndVertex2 to the second.
        ConnectObjectToEndJunction(dataObject.EndVertex1ConnectedObjectUniqueId, toFirstEndJunction: true, dataProvider);
        ConnectObjectToEndJunction(dataObject.EndVertex2ConnectedObjectUniqueId, toFirstEndJunction: false, dataProvider);

        // Each stored id string is wrapped in a Layer2Id before the matching Connect call.
        dataObject.ConnectedInlineSplicesUniqueIds.ForEach(connectedInlineSpliceUniqueId => ConnectInlineSplice(new Layer2Id(connectedInlineSpliceUniqueId)));
        dataObject.ConnectedWireLabelsUniqueIds.ForEach(connectedWireLabelUniqueId => ConnectWireLabel(new Layer2Id(connectedWireLabelUniqueId)));
        dataObject.ConnectedShieldsUniqueIds.ForEach(connectedShieldUniqueId => ConnectShield(new Layer2Id(connectedShieldUniqueId)));
        dataObject.ConnectedTwistsUniqueIds.ForEach(connectedTwistUniqueId => ConnectTwist(new Layer2Id(connectedTwistUniqueId)));
        dataObject.ConnectedCablesUniqueIds.ForEach(connectedCableUniqueId => ConnectCable(new Layer2Id(connectedCableUniqueId)));
    }

    /// <summary>
    /// Not set anywhere in this class; it is only reported through GetNeedsSynchronization.
    /// </summary>
    public bool NeedsSync { get; set; }

    public IReadOnlyList<Layer2Id> PartialWiresIds { get; }

    public IReadOnlyList<HarnessWire> PartialWires { get; }

    public IReadOnlyList<Layer2Id> WireBreaksIds { get; }

    protected override string DebuggerDisplay => $"HarnessCompoundWire \"{Name}\" ({Id})";

    private void ConnectObjectToEndJunction(string endVertexConnectedObjectUniqueId, bool toFirstEndJunction, Func<Layer2Id, CoreCanvasObject> dataProvider)
    {
        // An empty id means the end is unconnected, which a compound wire does not allow.
        if (endVertexConnectedObjectUniqueId.Length == 0)
        {
            throw new ArgumentException("End-junctions of each compound-wire have to be fully connected.");
        }

        Layer2Id endJunctionId = new (endVertexConnectedObjectUniqueId);
        // The object is matched by runtime type; a null result or any type outside these four
        // falls to the default branch and throws.
        switch (dataProvider(endJunctionId))
        {
            case HarnessPin pin:
                ConnectPin(endJunctionId, toFirstEndJunction);
                break;
            case HarnessSplice splice:
                ConnectSplice(endJunctionId, toFirstEndJunction);
                break;
            case HarnessShieldWithConnection shieldWithConnectionId:
                ConnectShieldWithConnection(endJunctionId, toFirstEndJunction);
                break;
            case HarnessNoConnect noConnect:
                ConnectNoConnect(endJunctionId, toFirstEndJunction);
                break;
            default:
                throw new ArgumentException("End-junctions of each compound-wire have to be fully connected.");
        }
    }

    /// <summary>
    /// With onlyNonEmpty set, zero-length segments are dropped, e.g. a segment from (10,5) to
    /// (10,5) is filtered out while (10,5) to (20,5) is kept.
    /// </summary>
    public override IEnumerable<HarnessSegment> GetSegments(bool onlyNonEmpty = false) =>
        onlyNonEmpty ? _segments.Where(segment => segment.GetPoint1() != segment.GetPoint2()) : _segments;

    public string GetDesignator() => Designator;

    /// <summary>
    /// No range check here; an out-of-range index fails in the list indexer.
    /// </summary>
    public IHarnessPartialWire GetPartialWire(int index) => PartialWires[index];

    public int GetPartialWireCount() => PartialWires.Count;

    public bool GetNeedsSynchronization() => NeedsSync;

    /// <summary>
    /// One more than the parameter count because index 0 is the description. With 3 parameters this
    /// returns 4, GetParameter(0) yields the description and GetParameter(3) yields Parameters[2].
    /// </summary>
    public int GetParametersCount() => Parameters.Count + 1;

    // making agreement with Sch_Parameter constructor and TParameterEx enum that "DataObject.Description = 0" and "Parameters[index] = index + 1" mapping
    public ISch_Parameter GetParameter(int index, ISch_HarnessWire wire) =>
        HarnessParameter.Create(((index == 0 ? ((ISchDataDescriptionOwner)DataObject).GetDescription() : Parameters[index - 1].DataObject))as SchDataParameter, this, wire);

    /// <summary>
    /// Adapts a two-argument action to the three-argument overload by discarding the partial wire's
    /// data object.
    /// </summary>
    private void Synchronize<TDataObjectType>(Func<ISchDataHarnessWire, TDataObjectType> getDataObject, Func<SchHarnessWire, TDataObjectType, bool> synchronizeAction,
                                              Predicate<TDataObjectType>? skipCondition = null, Predicate<HarnessWire>? skipPreCondition = null)
        where TDataObjectType : class, ISchDataObject => Synchronize(getDataObject, (schWire, _, syncData) => synchronizeAction(schWire, syncData), skipCondition, skipPreCondition);

    private void Synchronize<TDataObjectType>(Func<ISchDataHarnessWire, TDataObjectType> getDataObject, Func<SchHarnessWire, ISchDataHarnessWire, TDataObjectType, bool> synchronizeAction,
                                              Predicate<TDataObjectType>? skipCondition = null, Predicate<HarnessWire>? skipPreCondition = null)
        where TDataObjectType : class, ISchDataObject
    {
        // Without a client there is no document access, so nothing is changed and no broadcasts
        // are sent.
        if (IoCProvider.ResolveOptional<IClient>() is not { } client)
        {
            return;
        }

        var robotManager = IoCProvider.ResolveOptional<IRobotManager>();
        // The process start and end messages bracket the whole loop; the end message is sent in
        // finally even if an action throws.
        robotManager?.BroadcastProcessStartMessage();
        try
        {
            foreach (var partialWire in PartialWires)
            {
                // Checked against the in-memory partial wire before its document is opened, so
                // matching wires cost no document access.
                if (skipPreCondition?.Invoke(partialWire) == true)
                {
                    continue;
                }

                (ISchDataHarnessWire? harnessWireData, IServerDocument? serverDocument) = GetActualWireDataObject(partialWire, client);

                // A partial wire is skipped when its data cannot be found, when getDataObject
                // returns null (e.g. no parameter with that name), when its owner is not a
                // SchHarnessWire, or when skipCondition reports the value already matches. Skipped
                // wires get no modify messages and no modified flag.
                if (harnessWireData is null || getDataObject(harnessWireData) is not { } syncData || harnessWireData.GetOwner() is not SchHarnessWire schHarnessWireData || skipCondition?.Invoke(syncData) == true)
                {
                    continue;
                }

                robotManager?.BroadcastBeginModifyMessage(schHarnessWireData);
                try
                {
                    // The action's result decides whether the document is flagged modified; every
                    // action in this class returns true.
                    if (synchronizeAction(schHarnessWireData, harnessWireData, syncData))
                    {
                        serverDocument?.SetModified(true);
                    }
                }
                finally
                {
                    robotManager?.BroadcastEndModifyMessage(schHarnessWireData);
                }
            }
        }
        finally
        {
            robotManager?.BroadcastProcessEndMessage();
        }
    }

    public void SynchronizeWires(IHarnessPartialWire baseWire)
    {
        // Only a HarnessWire with a data object can serve as the source of the sync.
        if (baseWire is not HarnessWire { DataObject: {} baseDataObject })
        {
            return;
        }

        // This compound wire's parameters plus its description, keyed by name without regard to
        // case; two names differing only in case, e.g. "Gauge" and "GAUGE", make ToDictionary
        // throw.
        var mergedParameters = Parameters.Select(p => p.DataObject).Concat(new []{((ISchDataDescriptionOwner)DataObject).GetDescription()})
                                         .ToDictionary(p => p.GetName(), p => p.GetText(), StringComparer.OrdinalIgnoreCase);

        // Partial wires that ComparePartFull already finds equal to the base wire are skipped
        // before their document is opened.
        Synchronize(dataObject => dataObject, (schWire, _) => schWire.SynchronizeFromPartialWire(baseDataObject, mergedParameters),
                    skipPreCondition: wire => wire.ComparePartFull(baseWire, mergedParameters));
    }

    public void SynchronizeComment(ISch_Parameter comment)
    {
        string commentText = comment.GetState_Text();
        var commentReadOnlyState = comment.GetState_ReadOnlyState();
        // The owning parameter is invalidated before its text changes; wires whose comment already
        // has the same text and read-only state are skipped.
        Synchronize(dataObject => ((ISchDataCommentOwner)dataObject).GetComment(), (_, commentData) =>
        {
            (((ISchDataObject)commentData).GetOwner() as ISch_Parameter)?.GraphicallyInvalidate();
            commentData.SetText(commentText);
            commentData.SetReadOnlyState(commentReadOnlyState);
            return true;
        }, commentData => commentData.GetText().Equals(commentText) && commentData.GetReadOnlyState() == commentReadOnlyState);
    }

    /// <summary>
    /// Only partial wires that already have the named parameter are updated; the parameter is not
    /// created where missing, and equal values are skipped.
    /// </summary>
    public void UpdateParameter(string parameterName, string parameterValue)
    {
        Synchronize(dataObject => dataObject.GetParameterByName(parameterName),
                    (_, parameterData) =>
                    {
                        (((ISchDataObject)parameterData).GetOwner() as ISch_Parameter)?.GraphicallyInvalidate();
                        parameterData.SetText(parameterValue);
                        return true;
                    }, parameterData => parameterData.GetText().Equals(parameterValue));
    }

    public void RenameParameter(string oldName, string newName)
    {
        // No skip condition, so every partial wire holding oldName is renamed and marked modified
        // even if the names are equal.
        Synchronize(dataObject => dataObject.GetParameterByName(oldName), (_, parameterData) =>
        {
            parameterData.SetName(newName);
            return true;
        });
    }

    /// <summary>
    /// Wires that already have a parameter with this name are skipped, so no duplicate is added and
    /// an existing value is left unchanged.
    /// </summary>
    public void CreateParameter(string name, string value) => Synchronize(dataObject => dataObject, (schWire, data) =>
    {
        schWire.Add_Parameter(name, value, out _);
        return true;
    }, wireData => wireData.GetParameterByName(name) is not null);

    public void RemoveParameter(ISch_Parameter schParameter)
    {
        string parameterName = schParameter.GetState_Name();
        // Uses the three-argument form because removal goes through the partial wire's data object
        // rather than the parameter itself.
        Synchronize(dataObject => dataObject.GetParameterByName(parameterName), (_, dataObject, parameterData) =>
        {
            dataObject.RemoveEx(parameterData);
            return true;
        });
    }

    public void UpdateParameterReadOnlyState(string parameterName, TParameter_ReadOnlyState readOnlyState)
    {
        Synchronize(dataObject => dataObject.GetParameterByName(parameterName), (_, parameterData) =>
        {
            parameterData.SetReadOnlyState(readOnlyState);
            return true;
        }, parameterData => parameterData.GetReadOnlyState() == readOnlyState);
    }

    public TReplaceComponentResult ChooseFromLibrary(ISch_LibraryComponent libraryComponent)
    {
        // Only performs the library search and wraps its result; no wire is changed until
        // ApplyFromLibrary.
        ComponentLibraryUtils.ChooseComponentFromLibrary((ISchLibraryComponent)libraryComponent, out var componentSearchResult);
        return new TReplaceComponentResult { ComponentSearchResult = componentSearchResult };
    }

    public void ApplyFromLibrary(TReplaceComponentResult component)
    {
        var cache = IoCProvider.ResolveOptional<IHarnessChangesWatcher>();
        // The compound-wire cache for this wire's document is invalidated before the partial wires
        // change; if no watcher is registered this step is skipped.
        cache?.InvalidateCompoundWiresCache(GetOwnerDocumentFilePath());
        Synchronize(dataObject => dataObject, (schWire, dataObject, _) =>
        {
            // The import pre- and post-processing bracket each partial wire's component change,
            // and the wire's current comment is passed along. No skip condition, so every
            // reachable partial wire is modified.
            schWire.PreProcess_Import_FromUser();
            ComponentLibraryUtils.ApplyChosenComponent(component.ComponentSearchResult, (ISchDataLibraryComponent)dataObject, schWire.GetState_Comment());
            schWire.PostProcess_Import_FromUser();
            return true;
        });
    }

    private void SynchronizeColor(uint color, ColorType type)
    {
        Synchronize(dataObject => dataObject, (schWire, _) =>
        {
            // No default branch: a value outside the enum changes nothing but still reports a
            // modification.
            switch (type)
            {
                case ColorType.Primary:
                    schWire.SetState_Color(color);
                    break;
                case ColorType.Secondary:
                    schWire.SetState_SecondaryColor(color);
                    break;
                case ColorType.Tertiary:
                    schWire.SetState_TertiaryColor(color);
                    break;
                case ColorType.Border:
                    schWire.SetState_BorderColor(color);
                    break;
            }
            return true;
        }, wireData =>
        {
            // The current value of the selected color is read so that wires already holding the
            // requested color are skipped; the 0U arm covers values outside the enum.
            var colorValue = type switch
            {
                ColorType.Primary => wireData.GetColor(),
                ColorType.Secondary => wireData.SecondaryColor,
                ColorType.Tertiary => wireData.TertiaryColor,
                ColorType.Border => wireData.BorderColor,
                _ => 0U
            };
            return colorValue == color;
        });
    }

    public void SynchronizeColorPrimary(uint color)
    {
        SynchronizeColor(color, ColorType.Primary);
    }

    public void SynchronizeColorSecondary(uint color)
    {
        SynchronizeColor(color, ColorType.Secondary);
    }

    public void SynchronizeColorTertiary(uint color)
    {
        SynchronizeColor(color, ColorType.Tertiary);
    }

    public void SynchronizeColorBorder(uint color)
    {
        SynchronizeColor(color, ColorType.Border);
    }

    /// <summary>
    /// Selects which of the four color properties SynchronizeColor reads and writes.
    /// </summary>
    private enum ColorType
    {
        Primary,
        Secondary,
        Tertiary,
        Border,
    }

    private (ISchDataHarnessWire? harnessWireData, IServerDocument? serverDocument) GetActualWireDataObject(HarnessWire wire, IClient client)
    {
        var wireContainingDocumentPath = wire.GetOwnerDocumentFilePath();
        // If the wire has no owner document path, the name of the harness document owning its data
        // object is used instead.
        if (string.IsNullOrEmpty(wireContainingDocumentPath))
        {
            wireContainingDocumentPath = (((ISchDataObject?)wire.DataObject)?.GetDocumentOwner() as ISchHarnessDocument)?.GetState_DocumentName();
        }
        string documentKind = client.GetDocumentKindFromDocumentPath(wireContainingDocumentPath);

        // Partial wires in any other kind of document yield no data, so Synchronize skips them.
        if (!documentKind.Equals(@"HarnessWiringDiagram"))
        {
            return (null, null);
        }

        // The opened document is needed both to look up the live wire data and to be flagged
        // modified afterwards.
        IServerDocument openedDocument = client.OpenDocument(documentKind, wireContainingDocumentPath);

        // The wire's own data object is used while it still has an owner; otherwise the same wire
        // is looked up by unique id in the opened document's data, which can yield null.
        ISchDataHarnessWire? wireData = wire.DataObject?.GetOwner() is not null
            ? wire.DataObject
            : ((openedDocument as ISCH_DocumentInterface)?.GetData().GetSchDataObject() as ISchDataDocument)?.GetObjectByUniqueId(wire.GetUniqueId()) as ISchDataHarnessWire;

        return (wireData, openedDocument);
    }
}
