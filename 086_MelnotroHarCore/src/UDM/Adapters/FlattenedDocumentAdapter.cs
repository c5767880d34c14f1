/*
 * Merges several harness documents into one flattened document and turns its contents into
 * manufacturing data rows for wires, labels and coverings. The constructor sorts the documents by
 * file path. DM_Compile runs once, guarded by IsCompiled. It first gathers each layout drawing's
 * shields, twists, bundle sub-lines and bundle contents, keyed by file path, and then builds
 * ComponentAdapters through FlattenedComponentAdaptersCollector. The export methods walk
 * ComponentAdapters, so DM_Compile must have run before them. GetWiresList makes two passes: it
 * indexes pins, components and designators by unique id, then resolves each queued wire's two ends
 * against those indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using Melnotro.Edp.Interfaces.HarnessInterfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.Interfaces;
using Melnotro.Har.Core.UDM.Adapters.Collectors;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.UDM.ExtraObjects.Collectors;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.DataModel.Iterator;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Har.Core.UDM.Adapters;

// Note: Flattened adapter is used as source for NDM exporter
public class FlattenedDocumentAdapter: DocumentAdapterBase, IHarnessManufacturingDataSource
{
    /// <summary>
    /// Holds the caller's list, already sorted by the constructor. DM_FullPath reports the path of
    /// the first entry.
    /// </summary>
    public IReadOnlyList<HarnessDocument> Documents { get; }
    /// <summary>
    /// Assigned by DM_Compile and null until then. DM_Components and DM_ComponentCount check
    /// IsCompiled before reading it, but the export methods do not.
    /// </summary>
    public IReadOnlyList<FlattenedComponentAdapter> ComponentAdapters { get; set; }

    /// <summary>
    /// Keyed by document file path, ignoring case. Only HarnessLayoutDrawing documents get an
    /// entry, so other document kinds have no key here.
    /// </summary>
    public IReadOnlyDictionary<string, IReadOnlyList<HarnessBundleSubLineContent>> DocFilePathToBundlesSubLinesContent { get; set; }
    /// <summary>
    /// Filled during compile next to the sub-line map. It maps each layout drawing's path to bundle
    /// content keyed by Layer2Id.
    /// </summary>
    private IReadOnlyDictionary<string, IReadOnlyDictionary<Layer2Id, HarnessBundleContent>> DocFilePathToBundlesContent { get; set; }
    
    /// <summary>
    /// Holds the grouped shields returned by HarnessShieldsCollector for each layout drawing, keyed
    /// by file path and ignoring case.
    /// </summary>
    public IReadOnlyDictionary<string, Sch.Base.Collections.Interfaces.IReadOnlyMultiMap<string, HarnessShieldData>> DocFilePathToGroupedHarnessShields { get; set; }

    /// <summary>
    /// Holds the grouped twists returned by HarnessTwistsCollector for each layout drawing, keyed
    /// the same way as the shield map.
    /// </summary>
    public IReadOnlyDictionary<string, Sch.Base.Collections.Interfaces.IReadOnlyMultiMap<string, HarnessTwistData>> DocFilePathToGroupedHarnessTwists { get; set; }

    /// <summary>
    /// The base receives Layer2Id.Empty instead of an id taken from one of the merged documents.
    /// </summary>
    public FlattenedDocumentAdapter(Guid id, List<HarnessDocument> documents, IProjectAdapter projectAdapter) : base(id, Layer2Id.Empty, projectAdapter)
    {
        // Sorts the caller's list in place, so the caller also sees the new order. That order
        // decides which path DM_FullPath returns and the order in which documents are collected.
        documents.Sort((doc1, doc2) => AlphaNumericComparatorFast.Instance.Compare(doc1.FilePath, doc2.FilePath));
        Documents = documents;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdDocumentFlattened;
    }

    public override string DM_FullPath()
    {
        // First() throws InvalidOperationException when the list is empty, so the adapter needs at
        // least one document.
        return Documents.First().FilePath;
    }

    public override string DM_DocumentKind()
    {
        // Returns the same kind whatever documents were merged.
        return "HarnessLayoutDrawing";
    }

    public override bool DM_Compile()
    {
        // Compilation happens once. Later calls return true without collecting again, so documents
        // changed after the first compile are not reflected.
        if (IsCompiled)
        {
            return true;
        }

        // Runs before the component collector, so the per-document maps are already assigned when
        // that collector, which receives this adapter, runs.
        CollectDocsBundlesSubLinesAndBundlesContent();
        
        // Creates a fresh NetIndexCollector for the compile.
        var componentAdaptersCollector = new FlattenedComponentAdaptersCollector(this, new NetIndexCollector());
        ComponentAdapters = componentAdaptersCollector.Collect();

        // Set only after both collection steps finish. If either step throws, IsCompiled stays
        // false and the next call collects again.
        IsCompiled = true;

        return true;
    }

    public override bool DM_ScrapCompile(bool forceCompile)
    {
        // Does nothing and always reports success, whatever forceCompile is.
        return true;
    }

    private void CollectDocsBundlesSubLinesAndBundlesContent()
    {
        // All four maps compare paths with OrdinalIgnoreCase, so "A.X" and "a.x" are one key.
        var docFilePathToBundlesSubLinesContent = new Dictionary<string, IReadOnlyList<HarnessBundleSubLineContent>>(StringComparer.OrdinalIgnoreCase);
        var docFilePathToBundlesContent = new Dictionary<string, IReadOnlyDictionary<Layer2Id, HarnessBundleContent>>(StringComparer.OrdinalIgnoreCase);
        var docFilePathToGroupedHarnessShields = new Dictionary<string, Sch.Base.Collections.Interfaces.IReadOnlyMultiMap<string, HarnessShieldData>>(StringComparer.OrdinalIgnoreCase);
        var docFilePathToGroupedHarnessTwists = new Dictionary<string, Sch.Base.Collections.Interfaces.IReadOnlyMultiMap<string, HarnessTwistData>>(StringComparer.OrdinalIgnoreCase);

        foreach (var doc in Documents)
        {
            // Documents that are not HarnessLayoutDrawing are skipped and add no entries.
            if (doc is HarnessLayoutDrawing ld)
            {
                var docPath = ld.FilePath;
                
                // Shields
                var harnessShieldsCollector = new HarnessShieldsCollector(ld);
                // The out value maps each shielded component to its sub-line ids. It is passed on
                // to the bundle content collector.
                var harnessShields = harnessShieldsCollector.Collect(out var sublineIdsPerShieldedComponent);
                
                // Twists
                var harnessTwistsCollector = new HarnessTwistsCollector(ld);
                var harnessTwists = harnessTwistsCollector.Collect(out var sublineIdsPerTwistedComponent);
                
                // Bundle sub-lines content
                var harnessBundlesSubLinesContentCollector = new HarnessBundlesSubLinesContentCollector(ld);
                // Both the sub-line list and its id lookup feed the bundle content collector, so
                // this collector must run first.
                var harnessBundleSubLineContent = harnessBundlesSubLinesContentCollector.Collect(out var bundleSubLineIdToBundleSubLineContent);
                
                // Bundle contents
                var harnessBundlesContentCollector = new HarnessBundlesContentCollector(ld, harnessBundleSubLineContent, 
                    bundleSubLineIdToBundleSubLineContent, 
                    sublineIdsPerShieldedComponent,
                    sublineIdsPerTwistedComponent,
                    harnessShields);
                var bundlesContent = harnessBundlesContentCollector.Collect();
                
                // Dictionary.Add throws ArgumentException when two layout drawings have paths that
                // differ only in case.
                docFilePathToBundlesSubLinesContent.Add(docPath, harnessBundleSubLineContent);
                docFilePathToBundlesContent.Add(docPath, bundlesContent);
                docFilePathToGroupedHarnessShields.Add(docPath, harnessShields);
                docFilePathToGroupedHarnessTwists.Add(docPath, harnessTwists);
            }
        }

        // The properties are replaced only after the loop ends. An exception during the loop
        // leaves their earlier values in place.
        DocFilePathToBundlesSubLinesContent = docFilePathToBundlesSubLinesContent;
        DocFilePathToBundlesContent = docFilePathToBundlesContent;
        DocFilePathToGroupedHarnessShields = docFilePathToGroupedHarnessShields;
        DocFilePathToGroupedHarnessTwists = docFilePathToGroupedHarnessTwists;
    }

    public override string DM_DocumentID()
    {
        return string.Empty;
    }

    public override IComponent DM_Components(int index)
    {
        if (!IsCompiled)
        {
            // Returns null before compile. After compile, an index outside 0..Count-1 throws from
            // the list indexer.
            return null;
        }

        return ComponentAdapters[index];
    }

    public override int DM_ComponentCount()
    {
        if (!IsCompiled)
        {
            // Reports zero components until DM_Compile has run.
            return 0;
        }
        
        return ComponentAdapters.Count;
    }

    #region NDM export

    /// <summary>
    /// Returns one parameter dictionary per exported wire, sorted by designator. multipleLayouts is
    /// true when more than one distinct non-empty layout document path is found among the adapters.
    /// </summary>
    public List<Dictionary<HarnessManufacturingDataWireParameters, string>> GetWiresList(out bool multipleLayouts)
    {
        var wires = new List<Dictionary<HarnessManufacturingDataWireParameters, string>>();
        // WireColor is null for standalone wires, so ProcessWire falls back to the adapter's Color
        // parameter. Wires found inside cables carry their own color name.
        var wiresAndColorsToProcess = new List<(FlattenedComponentAdapter ComponentAdapter, ISchDataHarnessWireData WireData, string WireColor)>();
        // Every lookup map keys on unique id and ignores case.
        var pins = new Dictionary<string, ISchDataHarnessPin>(StringComparer.OrdinalIgnoreCase);
        var components = new Dictionary<string, FlattenedComponentAdapter>(StringComparer.OrdinalIgnoreCase);
        var spliceUniqueIdToDesignator = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var connectorAndCableUniqueIdToDesignator = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var layoutPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        
        foreach (var componentAdapter in ComponentAdapters)
        {
            // The set drops duplicate paths, ignoring case.
            layoutPaths.Add(componentAdapter.ComponentDocumentName);
            
            var component = componentAdapter.GetSourceObject();
            switch (component)
            {
                case ISchDataHarnessComponent harnessComponent:
                    // The indexer overwrites, so a later adapter with the same unique id replaces
                    // an earlier one.
                    components[harnessComponent.GetUniqueId()] = componentAdapter;
                    ProcessComponent(harnessComponent, pins);
                    break;
                case ISchDataHarnessWireData harnessWire:
                    // Wires are queued, not resolved, because their ends can point at pins or
                    // splices from adapters later in the list.
                    wiresAndColorsToProcess.Add((componentAdapter, harnessWire, null));
                    break;
                case ISchDataHarnessTwistData harnessTwist:
                    // Twists, cables and no-connects share one designator map. GetPinName gives
                    // ends on these an empty cavity.
                    connectorAndCableUniqueIdToDesignator[harnessTwist.GetUniqueId()] = harnessTwist.Designator;
                    break;
                case ISchDataHarnessCableData harnessCable:
                {
                    connectorAndCableUniqueIdToDesignator[harnessCable.GetUniqueId()] = harnessCable.Designator;
                    // A cable's inner wires are queued with the cable adapter as owner. Include
                    // Cut, Length and layout document then come from the cable.
                    ProcessCable(componentAdapter, wiresAndColorsToProcess);
                    break;
                }
                case ISchDataHarnessSpliceData harnessSplice:
                    spliceUniqueIdToDesignator[harnessSplice.GetUniqueId()] = harnessSplice.Designator;
                    break;
                case ISchDataHarnessShieldData harnessShield:
                    // Shields go into the splice map, so a wire end on a shield reports cavity "X"
                    // like a splice.
                    spliceUniqueIdToDesignator[harnessShield.GetUniqueId()] = harnessShield.Designator;
                    break;
                case ISchDataHarnessNoConnectData harnessNoConnect:
                    connectorAndCableUniqueIdToDesignator[harnessNoConnect.GetUniqueId()] = harnessNoConnect.Designator;
                    break;
            }
        }

        foreach (var wireInfo in wiresAndColorsToProcess)
        {
            // ProcessWire returns null for wires excluded by Include Cut, and those are dropped.
            var wireParameters = ProcessWire(wireInfo, pins, components, connectorAndCableUniqueIdToDesignator, spliceUniqueIdToDesignator);
            if (wireParameters != null)
            {
                wires.Add(wireParameters);
            }
        }
        
        // A wire without a Designator entry sorts as an empty string. List.Sort is unstable, so
        // wires with equal designators may change order.
        wires.Sort((a, b) =>
        {
            var wireNameA = a.TryGetValue(HarnessManufacturingDataWireParameters.Designator, out var wireNameValueA) ? wireNameValueA : string.Empty;
            var wireNameB = b.TryGetValue(HarnessManufacturingDataWireParameters.Designator, out var wireNameValueB) ? wireNameValueB : string.Empty;
            
            return AlphaNumericComparatorFast.Instance.Compare(wireNameA, wireNameB);
        });

        // Example: paths "L1", "l1" and "" form a set of two entries, of which one is non-empty,
        // so the result is false.
        multipleLayouts = layoutPaths.Count(d => !string.IsNullOrEmpty(d)) > 1;

        return wires;
    }

    private void ProcessCable(FlattenedComponentAdapter componentAdapter, List<(FlattenedComponentAdapter ComponentAdapter, ISchDataHarnessWireData WireData, string WireColor)> wires)
    {
        // A cable whose adapter is not a FlattenedComponentCableAdapter contributes no wires.
        if (componentAdapter is not FlattenedComponentCableAdapter cableAdapter)
        {
            return;
        }

        var wireItems = cableAdapter.GetWireDatas();
        
        foreach (var wireItem in wireItems)
        {
            // Each wire item keeps its own color name, which takes priority over the adapter's
            // Color parameter.
            wires.Add((cableAdapter, wireItem.DataObject, wireItem.ColorName));
        }
    }

    private Dictionary<HarnessManufacturingDataWireParameters, string> ProcessWire((FlattenedComponentAdapter ComponentAdapter, ISchDataHarnessWireData WireData, string WireColor) wireInfo, 
        Dictionary<string, ISchDataHarnessPin> pins,
        Dictionary<string, FlattenedComponentAdapter> componentAdapters,
        Dictionary<string, string> idToDesignator,
        Dictionary<string, string> splices)
    {
        var wireData = new Dictionary<HarnessManufacturingDataWireParameters, string>();
        var (componentAdapter, wire, wireColor) = wireInfo;

        // A wire is skipped only when its owner adapter's "Include Cut" equals "No", ignoring
        // case. Any other value keeps it.
        if ("No".EqualsIgnoreCase(componentAdapter.DM_GetStringParameterValue("Include Cut")))
        {
            return null;
        }

        wireData[HarnessManufacturingDataWireParameters.Layout_Document] = componentAdapter.ComponentDocumentName;
        wireData[HarnessManufacturingDataWireParameters.Designator] = wire.Name;
        // A cable wire's own color wins. Standalone wires use the adapter's Color parameter.
        wireData[HarnessManufacturingDataWireParameters.Color_Name] = wireColor ?? componentAdapter.DM_GetStringParameterValue("Color");
        wireData[HarnessManufacturingDataWireParameters.Name] = wire.Comment;
        // Missing Gauge or Thickness parameters become empty strings rather than null.
        wireData[HarnessManufacturingDataWireParameters.Gauge] = wire.GetParameterByName("Gauge")?.GetText() ?? string.Empty;
        wireData[HarnessManufacturingDataWireParameters.Thickness] = wire.GetParameterByName("Thickness")?.GetText() ?? string.Empty;
        wireData[HarnessManufacturingDataWireParameters.Length] = componentAdapter.DM_GetStringParameterValue("Length");
        // Only the first connected twist and cable are used. FirstOrDefault yields null for none,
        // and that is written as an empty string.
        var twistId = wire.ConnectedTwistsUniqueIds.FirstOrDefault();
        var cableId = wire.ConnectedCablesUniqueIds.FirstOrDefault();
        wireData[HarnessManufacturingDataWireParameters.Twist] = twistId != null && idToDesignator.TryGetValue(twistId, out var twistDesignator) ? twistDesignator : string.Empty;
        wireData[HarnessManufacturingDataWireParameters.Cable] = cableId != null && idToDesignator.TryGetValue(cableId, out var cableDesignator) ? cableDesignator : string.Empty;
        
        // The From columns come from EndVertex1 and the To columns from EndVertex2.
        ProcessWireFromCavity(wireData, wire, pins, componentAdapters, splices, idToDesignator);
        ProcessWireToCavity(wireData, wire, pins, componentAdapters, splices, idToDesignator);

        return wireData;
    }

    private void ProcessWireFromCavity(Dictionary<HarnessManufacturingDataWireParameters, string> wireData, 
        ISchDataHarnessWireData wire, 
        IReadOnlyDictionary<string, ISchDataHarnessPin> pins,
        IReadOnlyDictionary<string, FlattenedComponentAdapter> componentAdapters,
        IReadOnlyDictionary<string, string> splices,
        IReadOnlyDictionary<string, string> idToDesignator)
    {
        var (component, pinName) = GetPinName(wire.EndVertex1ConnectedObjectUniqueId, pins, splices, idToDesignator, out var pin);
        wireData[HarnessManufacturingDataWireParameters.From_Component] = component;
        wireData[HarnessManufacturingDataWireParameters.From_Cavity] = pinName;

        // Seal, plug, other and crimp columns are added only when the end is a pin that owns
        // cavities. Otherwise those keys are absent from the dictionary.
        if (pin is ISchDataHarnessCavitiesOwner cavitiesOwner)
        {
            foreach (var item in cavitiesOwner.Cavities)
            {
                var (cavitiesType, components) = item;
                // Only the first component of each cavity entry is used, and entries with no
                // component add nothing.
                var connectedComponent = components.FirstOrDefault();
                
                if (connectedComponent == null)
                {
                    continue;
                }

                // If several entries share a cavity type, the last one processed overwrites the
                // earlier values.
                switch (cavitiesType)
                {
                    case THarnessCavityPartType.hctSeal:
                        wireData[HarnessManufacturingDataWireParameters.From_Seal] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctPlug:
                        wireData[HarnessManufacturingDataWireParameters.From_Plug] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctOther:
                        wireData[HarnessManufacturingDataWireParameters.From_Other] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctCrimp:
                        wireData[HarnessManufacturingDataWireParameters.From_Crimp] = connectedComponent.GetComment().GetText();
                        // Strip and pull-off lengths are added only when the crimp part was
                        // indexed as a harness component adapter in the first pass.
                        if (componentAdapters.TryGetValue(connectedComponent.GetUniqueId(), out var cavityAdapter))
                        {
                            wireData[HarnessManufacturingDataWireParameters.From_Strip_Length] = cavityAdapter.DM_GetStringParameterValue("StripLength");
                            wireData[HarnessManufacturingDataWireParameters.From_Pull_Length] = cavityAdapter.DM_GetStringParameterValue("PullOffLength");
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Mirrors ProcessWireFromCavity for EndVertex2, writing the To_ keys instead of the From_
    /// keys.
    /// </summary>
    private void ProcessWireToCavity(Dictionary<HarnessManufacturingDataWireParameters, string> wireData,
        ISchDataHarnessWireData wire,
        IReadOnlyDictionary<string, ISchDataHarnessPin> pins,
        IReadOnlyDictionary<string, FlattenedComponentAdapter> componentAdapters,
        IReadOnlyDictionary<string, string> splices,
        IReadOnlyDictionary<string, string> idToDesignator)
    {
        var (component, pinName) = GetPinName(wire.EndVertex2ConnectedObjectUniqueId, pins, splices, idToDesignator, out var pin);

        wireData[HarnessManufacturingDataWireParameters.To_Component] = component;
        wireData[HarnessManufacturingDataWireParameters.To_Cavity] = pinName;

        if (pin is ISchDataHarnessCavitiesOwner cavitiesOwner)
        {
            foreach (var item in cavitiesOwner.Cavities)
            {
                var (cavitiesType, components) = item;
                var connectedComponent = components.FirstOrDefault();
                
                if (connectedComponent == null)
                {
                    continue;
                }

                switch (cavitiesType)
                {
                    case THarnessCavityPartType.hctSeal:
                        wireData[HarnessManufacturingDataWireParameters.To_Seal] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctPlug:
                        wireData[HarnessManufacturingDataWireParameters.To_Plug] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctOther:
                        wireData[HarnessManufacturingDataWireParameters.To_Other] = connectedComponent.GetComment().GetText();
                        break;
                    case THarnessCavityPartType.hctCrimp:
                        wireData[HarnessManufacturingDataWireParameters.To_Crimp] = connectedComponent.GetComment().GetText();
                        if (componentAdapters.TryGetValue(connectedComponent.GetUniqueId(), out var cavityAdapter))
                        {
                            wireData[HarnessManufacturingDataWireParameters.To_Strip_Length] = cavityAdapter.DM_GetStringParameterValue("StripLength");
                            wireData[HarnessManufacturingDataWireParameters.To_Pull_Length] = cavityAdapter.DM_GetStringParameterValue("PullOffLength");
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Resolves an end id in this order. A pin gives its owner's designator and the pin designator.
    /// A splice or shield gives its designator and "X". A twist, cable or no-connect gives its
    /// designator and an empty cavity. Anything else gives two empty strings. pin is null unless
    /// the id is a known pin.
    /// </summary>
    private (string Component, string PinName) GetPinName(string id, IReadOnlyDictionary<string, ISchDataHarnessPin> pins, IReadOnlyDictionary<string, string> splices, IReadOnlyDictionary<string, string> idToDesignator, out ISchDataHarnessPin pin)
    {
        var pinExists = pins.TryGetValue(id, out pin);

        if (!pinExists)
        {
            if (splices.TryGetValue(id, out var spliceDesignator))
            {
                return (spliceDesignator, "X");
            }
            if (idToDesignator.TryGetValue(id, out var twistCableDesignator))
            {
                return (twistCableDesignator, string.Empty);
            }
            
            return (string.Empty, string.Empty);
        }
        
        var pinName = pin.GetDesignator();
        // If the pin's owner is not a harness component, the component column is empty but the pin
        // name is kept.
        var component = pin.GetOwnerContainer() as ISchDataHarnessComponent;
        
        return (component?.GetDesignator()?.GetText() ?? string.Empty, pinName);
    }
    
    private void ProcessComponent(ISchDataHarnessComponent component, 
        IDictionary<string, ISchDataHarnessPin> pins)
    {
        // Indexes every pin of the component by unique id. A duplicate id keeps the last pin seen.
        var componentPins = component.GetObjects<ISchDataHarnessPin>();
        
        foreach (var pin in componentPins)
        {
            pins[pin.GetUniqueId()] = pin;
        }
    }
    
    /// <summary>
    /// Exports only labels whose component kind is Standard, in ComponentAdapters order.
    /// </summary>
    public List<Dictionary<HarnessManufacturingDataLabelParameters, string>> GetLabelsList()
    {
        var labels = new List<Dictionary<HarnessManufacturingDataLabelParameters, string>>();
        foreach (var componentAdapter in ComponentAdapters)
        {
            if (componentAdapter.GetSourceObject() is ISchDataHarnessLayoutLabel label && label.GetComponentKind() == TComponentKind.eComponentKind_Standard)
            {
                labels.Add(ProcessLabel(label, componentAdapter));
            }
        }

        return labels;
    }

    private Dictionary<HarnessManufacturingDataLabelParameters, string> ProcessLabel(ISchDataHarnessLayoutLabel label, FlattenedComponentAdapter labelAdapter)
    {
        // A missing Description parameter becomes an empty string. Text comes from the label
        // itself and Layout_Document from its adapter.
        return new Dictionary<HarnessManufacturingDataLabelParameters, string>
        {
            [HarnessManufacturingDataLabelParameters.Designator] = label.GetDesignator().GetText(),
            [HarnessManufacturingDataLabelParameters.Name] = label.GetComment().GetText(),
            [HarnessManufacturingDataLabelParameters.Description] = label.GetParameterByName("Description")?.GetText() ?? string.Empty,
            [HarnessManufacturingDataLabelParameters.Text] = label.GetText(),
            [HarnessManufacturingDataLabelParameters.Layout_Document] = labelAdapter.ComponentDocumentName,
        };
    }
    
    /// <summary>
    /// Exports only coverings whose component kind is Standard, in ComponentAdapters order.
    /// </summary>
    public List<Dictionary<HarnessManufacturingDataCoveringParameters, string>> GetCoveringsList()
    {
        var coverings = new List<Dictionary<HarnessManufacturingDataCoveringParameters, string>>();
        foreach (var componentAdapter in ComponentAdapters)
        {
            if (componentAdapter.GetSourceObject() is ISchDataHarnessLayoutCovering covering && covering.GetComponentKind() == TComponentKind.eComponentKind_Standard)
            {
                coverings.Add(ProcessCovering(covering, componentAdapter));
            }
        }

        return coverings;
    }

    private Dictionary<HarnessManufacturingDataCoveringParameters, string> ProcessCovering(ISchDataHarnessLayoutCovering covering, FlattenedComponentAdapter coveringAdapter)
    {
        // Length is read from the adapter's parameter, while designator, name and description come
        // from the covering object.
        return new Dictionary<HarnessManufacturingDataCoveringParameters, string>
        {
            [HarnessManufacturingDataCoveringParameters.Designator] = covering.GetDesignator().GetText(),
            [HarnessManufacturingDataCoveringParameters.Name] = covering.GetComment().GetText(),
            [HarnessManufacturingDataCoveringParameters.Description] = covering.GetParameterByName("Description")?.GetText() ?? string.Empty,
            [HarnessManufacturingDataCoveringParameters.Length] = coveringAdapter.DM_GetStringParameterValue("Length"),
            [HarnessManufacturingDataCoveringParameters.Layout_Document] = coveringAdapter.ComponentDocumentName,
        };
    }
    
    #endregion
}
