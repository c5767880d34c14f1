/*
 * Builds a copy of a document in which every net pin whose first mapped pin designator differs
 * from its own id is replaced by a new pin copy carrying that designator, and each further mapped
 * designator adds one more copy. CreateDocumentForECO walks the nets first, collecting removed and
 * added pins from all nets into two shared lists. It then walks the components and rebuilds only
 * those that own an added pin. Nets and components with no change are passed through as the
 * original adapters, while each rebuilt object gets a fresh Layer3Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.Adapters.ECOCopies;
using Melnotro.Sch.SignalCreator.Model;

namespace Melnotro.Sch.Compilation.AdaptersUtils;

public static class ECOUtils
{
    /// <summary>
    /// Nets must be collected before components, because CollectComponents reads the addedPins and
    /// removedPins lists that CollectNets fills.
    /// </summary>
    public static DocumentBaseAdapter CreateDocumentForECO(DocumentBaseAdapter baseDocument)
    {
        // Shared by both local functions: document-wide lists of every pin replaced or created
        // across all nets.
        var removedPins = new List<NetItemPinAdapter>();
        var addedPins = new List<NetItemPinAdapterECOCopy>();

        IReadOnlyList<NetAdapter> nets = CollectNets();
        IReadOnlyList<ComponentAdapter> components = CollectComponents();
        
        return CreateDocumentECOCopy(baseDocument, nets, components);

        IReadOnlyList<NetAdapter> CollectNets()
        {
            var netsResult = new List<NetAdapter>();
            foreach (NetAdapter baseNet in UDMUtils.GetObjectAdapters<NetAdapter>(baseDocument.DM_NetCount(), baseDocument.DM_Nets))
            {
                IEnumerable<NetItemPinAdapter> removedPinsFromThisNet;
                IEnumerable<NetItemPinAdapterECOCopy> addedPinsToThisNet;
                netsResult.Add(GetOrCreateNetForECO(baseNet, out removedPinsFromThisNet, out addedPinsToThisNet));
                removedPins.AddRange(removedPinsFromThisNet);
                addedPins.AddRange(addedPinsToThisNet);
            }

            return netsResult;
        }

        IReadOnlyList<ComponentAdapter> CollectComponents()
        {
            var componentsResult = new List<ComponentAdapter>();
            var affectedComponentsIds = new HashSet<Layer3Id>();
            // Affected components are found from added pins only; every removed pin is paired with
            // an added pin built from the same base pin.
            addedPins.ForEach(addedPin => affectedComponentsIds.Add(addedPin.Part.GetOwnerComponent().Id));
            foreach (ComponentAdapter component in UDMUtils.GetObjectAdapters<ComponentAdapter>(baseDocument.DM_ComponentCount(), baseDocument.DM_Components))
            {
                componentsResult.Add(GetOrCreateComponentForECO(component, removedPins, addedPins, affectedComponentsIds));
            }

            return componentsResult;
        }
    }

    /// <summary>
    /// Unknown document adapter types throw ArgumentOutOfRangeException rather than returning the
    /// base document.
    /// </summary>
    private static DocumentBaseAdapter CreateDocumentECOCopy(DocumentBaseAdapter baseDocument,
        IReadOnlyList<NetAdapter> overrideNets, IReadOnlyList<ComponentAdapter> overrideComponents) =>
        baseDocument switch
            {
                DocumentLogicalAdapter logicalDocument => new DocumentLogicalAdapterECOCopy(Layer3Id.Create(), logicalDocument, overrideNets, overrideComponents),
                DocumentPhysicalAdapter physicalDocument => new DocumentPhysicalAdapterECOCopy(Layer3Id.Create(), physicalDocument, overrideNets, overrideComponents),
                DocumentFlattenedAdapter flattenedDocument => new DocumentFlattenedAdapterECOCopy(Layer3Id.Create(), flattenedDocument, overrideNets, overrideComponents),
                _ => throw new ArgumentOutOfRangeException($"Unhandled value for document adapter: {baseDocument.GetType()}")
            };

    /// <summary>
    /// For each pin, the first mapped designator decides whether the pin is kept (equal to DM_Id,
    /// ignoring case) or replaced by a copy with that designator; each later designator always adds
    /// another copy. For example, pin "1" mapped to ["1","2"] is kept and gains copy "2"; mapped to
    /// ["A"] it is removed and copy "A" is added; with no mapped designators it is untouched.
    /// </summary>
    private static NetAdapter GetOrCreateNetForECO(NetAdapter baseNet, out IEnumerable<NetItemPinAdapter> removedPins, out IEnumerable<NetItemPinAdapterECOCopy> addedPins)
    {
        // Allocated lazily so unchanged nets allocate nothing.
        List<NetItemPinAdapter> pinsToRemove = null;
        List<NetItemPinAdapterECOCopy> pinsToAdd = null;

        void AddPinToRemove(NetItemPinAdapter pinToRemove)
        {
            pinsToRemove ??= new List<NetItemPinAdapter>();
            pinsToRemove.Add(pinToRemove);
        }

        void AddPinToAdd(NetItemPinAdapter basePin, string pinMappedId)
        {
            pinsToAdd ??= new List<NetItemPinAdapterECOCopy>();
            pinsToAdd.Add(new NetItemPinAdapterECOCopy(Layer3Id.Create(), basePin, pinMappedId));
        }

        foreach (NetItemPinAdapter basePin in UDMUtils.GetObjectAdapters<NetItemPinAdapter>(baseNet.DM_PinCount(), baseNet.DM_Pins))
        {
            var firstMappedPinDesignator = true;
            foreach (string pinDesignator in UDMUtils.GetMappedPinDesignators(basePin, "PCBLIB"))
            {
                if (firstMappedPinDesignator)
                {
                    firstMappedPinDesignator = false;
                    if (!pinDesignator.Equals(basePin.DM_Id(), StringComparison.OrdinalIgnoreCase))
                    {
                        AddPinToRemove(basePin);
                        AddPinToAdd(basePin, pinDesignator);
                    }
                }
                else
                {
                     AddPinToAdd(basePin, pinDesignator);
                }
            }
        }

        // A null pinsToAdd means the net is unchanged, since a removal never happens without an
        // addition.
        if (pinsToAdd == null)
        {
            removedPins = Enumerable.Empty<NetItemPinAdapter>();
            addedPins = Enumerable.Empty<NetItemPinAdapterECOCopy>();
            return baseNet;
        }
        else
        {
            // pinsToRemove stays null when every pin kept its own designator but gained extra
            // copies.
            removedPins = pinsToRemove ?? Enumerable.Empty<NetItemPinAdapter>();
            addedPins = pinsToAdd;
            return CreateNetForECO(baseNet, pinsToRemove, pinsToAdd);
        }
    }

    /// <summary>
    /// The new item list is all of the base net's items, minus the replaced pins, with the new pin
    /// copies appended after them.
    /// </summary>
    private static NetAdapter CreateNetForECO(NetAdapter baseNet, List<NetItemPinAdapter> pinsToRemove, List<NetItemPinAdapterECOCopy> pinsToAdd)
    {
        IDMObjectsList CollectItems()
        {
            var collectedItems = new IDMObjectsList();
            
            foreach (NetItemAdapter item in UDMUtils.GetObjectAdapters<NetItemAdapter>(baseNet.DM_AllNetItemCount(), baseNet.DM_AllNetItems))
            {
                collectedItems.Add(item);
            }

            // Null when this net only gained extra pin copies and removed none.
            pinsToRemove?.ForEach(pinToRemove => collectedItems.Remove(pinToRemove));

            pinsToAdd.ForEach(pinToAdd => collectedItems.Add(pinToAdd));

            return collectedItems;
        }

        IDMObjectsList items = CollectItems();
        return CreateNetECOCopy(baseNet, items);
    }

    /// <summary>
    /// Each net subtype maps to its own copy type; any other net falls back to NetAdapterECOCopy.
    /// Every copy gets a new Layer3Id.
    /// </summary>
    private static NetAdapter CreateNetECOCopy(NetAdapter baseNet, IDMObjectsList overrideItems) =>
        baseNet switch
        {
            SubNetAdapter subNet => new SubNetAdapterECOCopy(Layer3Id.Create(), subNet, overrideItems),
            WideNetAdapter wideNet => new WideNetAdapterECOCopy(Layer3Id.Create(), wideNet, overrideItems),
            HarnessNetAdapter harnessNet => new HarnessNetAdapterECOCopy(Layer3Id.Create(), harnessNet, overrideItems),
            _ => new NetAdapterECOCopy(Layer3Id.Create(), baseNet, overrideItems)
        };

    private static ComponentAdapter GetOrCreateComponentForECO(ComponentAdapter baseComponent, List<NetItemPinAdapter> pinsToRemove, List<NetItemPinAdapterECOCopy> pinsToAdd,
        HashSet<Layer3Id> affectedComponentsIds)
    {
        // Components owning no added pin are reused as-is.
        if (!affectedComponentsIds.Contains(baseComponent.Id))
        {
            return baseComponent;
        }

        return CreateComponentForECO(baseComponent, pinsToRemove, pinsToAdd);
    }
    
    /// <summary>
    /// Filters the document-wide pin lists down to pins whose owner component id equals this
    /// component's. It drops the replaced pins and appends the new copies, then sorts with
    /// Comparisons.NetItemPinAdapterComparison so added pins are not left at the end.
    /// </summary>
    private static ComponentAdapter CreateComponentForECO(ComponentAdapter baseComponent, List<NetItemPinAdapter> pinsToRemove, List<NetItemPinAdapterECOCopy> pinsToAdd)
    {
        var pinsForComponent = new List<NetItemPinAdapter>(baseComponent.Pins);
        foreach (NetItemPinAdapter pinToRemove in pinsToRemove.Where(pinToRemove => pinToRemove.Part.GetOwnerComponent().Id.Equals(baseComponent.Id)))
        {
            pinsForComponent.Remove(pinToRemove);
        }
        pinsForComponent.AddRange(pinsToAdd.Where(pinToAdd => pinToAdd.Part.GetOwnerComponent().Id.Equals(baseComponent.Id)));
        pinsForComponent.Sort(Comparisons.NetItemPinAdapterComparison);
        return new ComponentAdapterECOCopy(Layer3Id.Create(), baseComponent, pinsForComponent);
    }
}
