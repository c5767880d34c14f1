/*
 * Builds component, part and pin adapters for the compiled design and keeps them in three
 * collections that the getters hand out. One overload works for a physical document: it narrows
 * existing components to the sub-parts placed on one schematic and hierarchy path and wraps them
 * with the collector's physical owner document. The other overload builds part adapters from raw
 * part infos, resolves and caches each part's owner document, links parts to their component, and
 * at the end sorts everything and assigns per-document channel offsets. Both overloads gather a
 * component's pins through CollectPinsFromSubParts, which can add inferred pins for sub-parts that
 * were not passed and then drops pins that share an id and a signal.
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.DesignExtensions;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.Utilities.Comparers;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class ComponentAdaptersCollector : BaseAdaptersCollector
    {
        private readonly DocumentBaseAdapter ownerDocument;
        /// <summary>
        /// Document lookups built once in the constructor and passed to the adapters created here,
        /// so those adapters receive a lookup rather than a document value.
        /// </summary>
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider;
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerPhysicalDocumentProviderFunc;
        private readonly Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> componentOwnerDocumentProviderFunc;
        private readonly Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> ownerPhysicalDocumentProviderWithPartParameterFunc;
        private readonly Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> partOwnerDocumentProviderFunc;
        private readonly Func<IPartInfo, string> topSchematicNameProviderFunc;

        private readonly List<ComponentAdapter> componentAdapters = new List<ComponentAdapter>();
        private readonly List<PartAdapter> partAdapters = new List<PartAdapter>();
        private readonly Dictionary<Layer3Id,NetItemPinAdapter> pinAdapters = new Dictionary<Layer3Id, NetItemPinAdapter>();
        /// <summary>
        /// Scratch set of visited sub-part ids, reused by each CollectPinsFromSubParts call and
        /// cleared at its start, so its contents mean nothing between calls.
        /// </summary>
        private readonly HashSet<int> bufferVisitedSubParts = new HashSet<int>(17);
        
        public ComponentAdaptersCollector(IProjectAdapter projectAdapter, CompiledData compiledData, DocumentBaseAdapter ownerDocument, Func<Layer2Id, HierarchyPath, DocumentAdapter> documentsProvider) : base(projectAdapter, compiledData)
        {
            this.ownerDocument = ownerDocument;
            this.documentsProvider = documentsProvider;
            
            // When the owner document is not physical this is null, and the two delegates that
            // return it yield null; the physical-document overload returns early in that case, so
            // it never hands them out.
            var ownerPhysicalDocument = ownerDocument as DocumentPhysicalAdapter;
            ownerPhysicalDocumentProviderFunc = (_, _) => ownerPhysicalDocument;
            componentOwnerDocumentProviderFunc = (_, _, part) => GetOwnerDocument(part);
            ownerPhysicalDocumentProviderWithPartParameterFunc = (_, _, _) => ownerPhysicalDocument;
            // Ignores the part argument and resolves by schematic id and hierarchy path alone,
            // whereas componentOwnerDocumentProviderFunc reads both from the part it is given.
            partOwnerDocumentProviderFunc = (id, hierarchyPath, _) => documentsProvider(id, hierarchyPath);
            topSchematicNameProviderFunc = TopSchematicNameProvider;
        }

        public IReadOnlyList<ComponentAdapter> GetComponentAdapters()
        {
            // Returns the internal list itself, so later collect calls add to and re-sort what a
            // caller already holds.
            return componentAdapters;
        }

        public IReadOnlyDictionary<Layer3Id, ComponentAdapter> GetComponentAdaptersMap()
        {
            // Builds a new dictionary on each call; ToDictionary throws if two adapters share an
            // Id.
            return componentAdapters.ToDictionary(adapter => adapter.Id, adapter => adapter);
        }
        
        public IReadOnlyList<PartAdapter> GetPartAdapters()
        {
            return partAdapters;
        }

        public IReadOnlyDictionary<Layer3Id, NetItemPinAdapter> GetPinAdapters()
        {
            return pinAdapters;
        }

        public void CollectComponentAdapters(IEnumerable<ComponentAdapter> components, Layer2Id schematicId, HierarchyPath hierarchyPath)
        {
            // Only a physical owner document can take these components; for any other document the
            // call collects nothing.
            if (ownerDocument is not DocumentPhysicalAdapter ownerPhysicalDocument)
                return;
            
            foreach (var component in components)
            {
                var subParts = new List<PartAdapter>(component.SubParts.Count);
                
                foreach (var subPart in component.SubParts)
                {
                    var subPartInfo = subPart.PartInfo;
                    if (schematicId.Equals(subPartInfo.Part.GetSchematicId()) && subPartInfo.HierarchyPath.Equals(hierarchyPath))
                        subParts.Add(subPart);
                }

                var componentPartInfo = GetOrCreatePartInfo(component.PartInfo, subParts);
                
                // Components with no sub-part on this schematic and path are dropped, which also
                // ensures CollectPinsFromSubParts never gets an empty list here.
                if (subParts.Count > 0)
                {
                    // The adapter's id is the part info's id, so a multi-part component gets the
                    // fresh id made in GetOrCreatePartInfo; any inferred pins are owned by the
                    // physical document through the provider passed here.
                    var componentAdapter = new ComponentAdapter(componentPartInfo.Id, componentPartInfo, ownerPhysicalDocumentProviderWithPartParameterFunc, null, CollectPinsFromSubParts(subParts, ownerPhysicalDocumentProviderFunc), subParts, component.DM_UniqueId(), topSchematicNameProviderFunc, ownerPhysicalDocument);
                    componentAdapters.Add(componentAdapter);
                }
            }

            // The whole list is re-sorted after every call, including adapters added by earlier
            // calls.
            componentAdapters.Sort(Comparisons.PartAdapterComparison);
        }

        private IPartInfo GetOrCreatePartInfo(IPartInfo partInfo, List<PartAdapter> subParts)
        {
            // A multi-part component gets a new info with a fresh Layer3Id and designator info
            // built from the old one, holding only the filtered sub-parts; any other info is
            // returned unchanged and keeps its id.
            if (partInfo is MultiPartInfo mpi)
            {
                var newMultiPartInfo = new MultiPartInfo(Layer3Id.Create(), new PartFullDesignatorInfo(mpi.FullDesignatorInfo));
                
                foreach (var part in subParts)
                {
                    newMultiPartInfo.AddSubPart(part.PartInfo as PartInfo);
                }

                return newMultiPartInfo;
            }

            return partInfo;
        }


        public void CollectComponentAdapters(IEnumerable<List<IPartInfo>> parts)
        {
            // Shared across all groups so documentsProvider runs once per schematic id and
            // hierarchy path pair for the whole call; the buffer is likewise reused and cleared
            // for each group.
            var partsOwnerDocuments = new Dictionary<HierarchyObjId, DocumentAdapter>();
            var buffer = new List<ComponentAdapter>();
            foreach (var partsToAdapt in parts)
            {
                buffer.Clear();
                CollectComponentAdapters(partsToAdapt, partsOwnerDocuments, buffer);
                
                foreach (var componentAdapter in buffer)
                {
                    componentAdapters.Add(componentAdapter);
                }
            }
            // Sorting and channel offsets wait until every group is in, so they cover all
            // components in the list, including those from earlier calls.
            SortCollections(partsOwnerDocuments);
        }
        
        private void CollectComponentAdapters(List<IPartInfo> parts, Dictionary<HierarchyObjId, DocumentAdapter> partsOwnerDocuments, List<ComponentAdapter> outputBuffer)
        {
            foreach (var componentPart in parts)
            {
                var partAdapters = new List<PartAdapter>();
                foreach (var subPart in componentPart.GetSubParts())
                {
                    // Alternate part infos without a component definition get no adapter at all,
                    // so none of their pins are built.
                    if (subPart is AlternatePartInfo apt && !apt.HasComponentDefinition)
                    {
                        continue;
                    }
                    var adapter = Build(subPart);
                    partAdapters.Add(adapter);
                    this.partAdapters.Add(adapter);
                    
                    var objId = new HierarchyObjId(subPart.Part.GetSchematicId(), subPart.HierarchyPath);
                    // A null lookup result is stored in the cache too, and it then raises
                    // ArgumentException, ending the whole call.
                    if (!partsOwnerDocuments.TryGetValue(objId, out var ownerDocument))
                    {
                        partsOwnerDocuments.Add(objId, (ownerDocument = documentsProvider(subPart.Part.GetSchematicId(), subPart.HierarchyPath)));
                    }

                    if (ownerDocument is null)
                    {
                        throw new ArgumentException($"DocumentAdapter with ID = {subPart.Part.GetSchematicId()} in Path = {subPart.HierarchyPath} doesn't exist in ProjectAdapter.");
                    }
                    ownerDocument.AddPartAdapter(adapter);
                }

                // A component is made only when at least one sub-part produced an adapter. The
                // ownerDocument argument below is the collector's field, because the loop variable
                // of the same name is scoped to the inner loop body. Each part is then linked back
                // to its component.
                if (partAdapters.Count > 0)
                {
                    var componentAdapter = new ComponentAdapter(componentPart.Id, componentPart, componentOwnerDocumentProviderFunc, partAdapters[0], CollectPinsFromSubParts(partAdapters, null), partAdapters, string.Empty, topSchematicNameProviderFunc, ownerDocument);
                    foreach (var partAdapter in partAdapters)
                    {
                        partAdapter.SetOwnerComponent(componentAdapter);
                    }
                    
                    outputBuffer.Add(componentAdapter);
                }
            }
        }

        private void SortCollections(Dictionary<HierarchyObjId, DocumentAdapter> partsOwnerDocuments)
        {
            partAdapters.Sort(Comparisons.PartAdapterComparison);
            foreach (var documentAdapter in partsOwnerDocuments.Values)
            {
                documentAdapter.SortPartAdapters();
            }
            
            // Components are first sorted with PartAdapterComparison so channel offsets are
            // numbered in that order, then re-sorted with the comparison that inverts alternate
            // parts; swapping these steps would change which channel each part gets.
            componentAdapters.Sort(Comparisons.PartAdapterComparison);
            SetupChannelOffset(componentAdapters);
            componentAdapters.Sort(Comparisons.PartAdapterWithAlternatePartsInInvertedOrderComparison);
        }

        private string TopSchematicNameProvider(IPartInfo info)
        {
            // With an empty top id the part's own schematic supplies the name; otherwise the
            // schematic of the core object at the top of the path does.
            var topId = info.HierarchyPath.GetTopId();
            var projectData = ProjectAdapter.ProjectData;
            
            if (topId.Equals(Layer2Id.Empty))
                return info.Part.GetSchematic(ProjectAdapter.Schematics).GetName();
            return projectData.GetCoreObject(topId).GetSchematic(ProjectAdapter.Schematics).GetName();
        }

        private DocumentAdapter GetOwnerDocument(PartAdapter partAdapter)
        {
            return documentsProvider(partAdapter.PartInfo.Part.GetSchematicId(), partAdapter.PartInfo.HierarchyPath);
        }

        /// <summary>
        /// Gives each document a counter starting at 0; for every component, its sub-parts are
        /// grouped by owner document, each group takes that document's current counter, and the
        /// counter then advances by one.
        /// </summary>
        private void SetupChannelOffset(List<ComponentAdapter> componentAdapters)
        {
            var documentChannelNum = new Dictionary<Layer3Id, int>();
            MemoryRetainingMultiMap<Layer3Id, PartAdapter> subPartsWithOwnerDocuments = new MemoryRetainingMultiMap<Layer3Id, PartAdapter>();

            foreach (var component in componentAdapters)
            {
                // Cleared per component so the grouping never mixes parts of different components.
                subPartsWithOwnerDocuments.Clear(); 

                foreach (var part in component.SubParts)
                {
                    // Parts whose owner document resolves to null are counted together under
                    // Layer3Id.Empty.
                    var documentId = GetOwnerDocument(part)?.Id ?? Layer3Id.Empty;
                    subPartsWithOwnerDocuments.Add(documentId, part);
                }

                // For example, if component A has two parts on D1 and component B has one part on
                // D1 and one on D2, both of A's parts get 0, B's part on D1 gets 1 and B's part on
                // D2 gets 0.
                foreach (var (documentId, parts) in subPartsWithOwnerDocuments)
                {
                    if
                    (
                        !documentChannelNum.TryGetValue(documentId, out var channelNum)
                    )
                    {
                        channelNum = 0;
                        documentChannelNum.Add(documentId, channelNum);
                    }

                    foreach (var part in parts)
                    {
                        part.SetChannelOffset(channelNum);
                    }

                    documentChannelNum[documentId] = channelNum + 1;
                }
            }
        }

        private PartAdapter Build(PartInfo part)
        {
            PartAdapter adapter;
            if (part is AlternatePartInfo altPart)
            {
                adapter = new AlternatePartAdapter(altPart.Id, altPart, partOwnerDocumentProviderFunc);
            }
            else
            {
                adapter = new PartAdapter(part.Id, part, partOwnerDocumentProviderFunc, null, null);
            }

            foreach (var pin in part.GetPins())
            {
                // Each pin adapter takes the part adapter as its owner and the pin's electrical
                // type from its schematic data.
                var pinAdapter = new NetItemPinAdapter(pin.Id, pin.HierarchyPath, pin, documentsProvider, NetItemsIdsProvider.IdWithMultiChannelPartProvider, adapter, (pin.Value.SchData as ISchDataPin)!.GetElectrical());

                // TryAdd keeps the first adapter seen for a pin id; a later part with the same pin
                // id still puts its own new adapter on its pin list, but the map keeps the earlier
                // one.
                pinAdapters.TryAdd(pin.Id, pinAdapter);

                adapter.AddPin(pinAdapter);

                CheckIfIsPartOfBlankets(pinAdapter, ((CoreCanvasObject) pin.Value).Location);
            }
            
            adapter.Pins.Sort(Comparisons.NetItemPinAdapterComparison);

            return adapter;
        }

        private List<NetItemPinAdapter> CollectPinsFromSubParts(List<PartAdapter> subParts, Func<Layer2Id, HierarchyPath, DocumentAdapter>? ownerDocumentProvider)
        {
            var collectedPins = new List<NetItemPinAdapter>();
            var visitedSubParts = bufferVisitedSubParts;
            visitedSubParts.Clear();

            foreach (var subPart in subParts)
            {
                collectedPins.AddRange(subPart.Pins);
                // CurrentPartId records which sub-parts were passed, so AddUnusedPins can skip
                // pins that were already collected above.
                visitedSubParts.Add(subPart.PartInfo.Part.CurrentPartId);
            }

            // Pins are inferred only when the part declares more sub-parts than were passed. For
            // example, a part with SubPartsCount 4 whose sub-parts 1 and 3 were passed gets the
            // pins owned by parts 2 and 4 added from the last passed sub-part's data.
            if (subParts.First().PartInfo.Part.SubPartsCount > subParts.Count)
            {
                AddUnusedPins(subParts.Last(), visitedSubParts, collectedPins, ownerDocumentProvider);
            }

            // The sort must come before MergeCommonPins, which only compares pins that sit next to
            // each other.
            collectedPins.Sort(Comparisons.NetItemPinAdapterComparison);
            MergeCommonPins(collectedPins);
            return collectedPins;
        }

        private void AddUnusedPins(PartAdapter lastSubPart, HashSet<int> visitedSubParts, List<NetItemPinAdapter> collectedPins, Func<Layer2Id, HierarchyPath, DocumentAdapter>? ownerDocumentProvider)
        {
            var part = lastSubPart.PartInfo.Part;
            var component = part.SchData;
            // With one display mode or fewer, every pin of the component is a candidate; otherwise
            // only the pins of the part's current display mode are.
            var schDataPinsInPart = component.GetDisplayModeCount() <= 1
                ? component.GetObjectsSafe<ISchDataPin>()
                : component.GetObjectsSafe<ISchDataPin>(x => x.GetOwnerPartDisplayMode() == part.DisplayMode);
            
            // A null provider, as passed by the raw-part overload, is replaced by one that returns
            // the last sub-part's owner document.
            if (ownerDocumentProvider == null)
            {
                var ownerDoc = lastSubPart.OwnerDocument;
                ownerDocumentProvider = (_, _) => ownerDoc;
            }
            
            foreach (var pinData in schDataPinsInPart)
            {
                int ownerPartId = pinData.GetOwnerPartId();
                if (visitedSubParts.Contains(ownerPartId))
                    continue;
                // A pin with owner part id 0 is added only if no pin gathered so far, including
                // inferred ones added earlier in this loop, has a name equal to its designator.
                if (ownerPartId == 0 && !collectedPins.All(pin => !pin.Info.PinName.Equals(pinData.GetDesignator())))
                    continue;
                var layer2Id = new Layer2Id(pinData.GetUniqueId());
                // Hidden pins become InferredHiddenPin carrying their hidden net name, and visible
                // ones become InferredPin; both take their id from the pin data's unique id.
                Pin pin = !pinData.GetIsHidden() ? new InferredPin(layer2Id) : new InferredHiddenPin(layer2Id, pinData.GetHiddenNetName());
                pin.SetSchData(pinData);
                // The new pin info gets a fresh Layer3Id and borrows its hierarchy path, unique id
                // and physical designator from the last sub-part, which also becomes the pin
                // adapter's owner part.
                var pinInfo = new PinInfo(Layer3Id.Create(), pin, lastSubPart.PartInfo.HierarchyPath, pin.Designator, lastSubPart.PartInfo.UniqueId, lastSubPart.PartInfo.FullDesignatorInfo.ComponentPhysicalDesignator);
                var pinAdapter = new NetItemPinAdapter(pinInfo.Id, pinInfo.HierarchyPath, pinInfo, ownerDocumentProvider, NetItemsIdsProvider.IdWithMultiChannelPartProvider, lastSubPart, pinData.GetElectrical());
                collectedPins.Add(pinAdapter);
            }
        }

        private void MergeCommonPins(List<NetItemPinAdapter> pins)
        {
            List<int>? pinsToRemove = null;
            void AddPinToRemove(int pinIdx)
            {
                pinsToRemove ??= new List<int>();
                pinsToRemove.Add(pinIdx);
            }

            // For each pin not already marked duplicate, the inner scan walks forward while DM_Id
            // compares equal and stops at the first different one, so it relies on the earlier
            // sort placing equal ids together.
            for (int i = 0; i < pins.Count - 1; i++)
            {
                var pin = pins[i];

                if (pin.IsDuplicate)
                    continue;
                
                for (int j = i + 1; j < pins.Count; j++)
                {
                    var otherPin = pins[j];
                    
                    if (AlphaNumericComparatorFast.CompareStr(pin.DM_Id(), otherPin.DM_Id()) != 0)
                        break;
                    
                    // Pins match when either signal id is equal; because two null ids compare
                    // equal, two pins that both lack a global signal, or both lack a local one,
                    // count as duplicates.
                    if (
                        pin.Info.GlobalSignal?.Id == otherPin.Info.GlobalSignal?.Id
                        ||
                        pin.Info.LocalSignal?.Id == otherPin.Info.LocalSignal?.Id
                    )
                    {
                        AddPinToRemove(j);
                        // The later pin is the one flagged and removed, so the first pin of a
                        // matching run survives; the IsDuplicate flag stays set on the removed
                        // adapter object.
                        otherPin.IsDuplicate = true;
                    }
                }
            }

            if (pinsToRemove != null)
            {
                // An index can be listed by more than one earlier pin, hence Distinct; removing
                // from the highest index down keeps the remaining indices valid.
                foreach (var pinIdx in pinsToRemove.Distinct().OrderByDescending(pinIdx => pinIdx))
                {
                       pins.RemoveAt(pinIdx); 
                }
            }
        }
    }
}
