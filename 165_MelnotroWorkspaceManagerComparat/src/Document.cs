/*
 * Wraps a workspace document. The constructor copies identity strings and resolves the owning
 * Project; component, net, pin-pair, system-design-module and harness-definition lists are wrapped
 * lazily on first access and then cached. Search structures are separate: the *_Create methods
 * must build them before the FastFind methods can use them, and ClearAllSearchLists drops them so
 * the next create call rebuilds them. Components are found by binary search over lists sorted
 * ignoring case by unique id and by designator, while nets and pin pairs are found through
 * dictionaries keyed on the string id of their upper-cased name. MBA component lists are cached
 * per super-assembly id.
 */
using RT_Workspace;
using RT_ClientServerInterface;
using DXP;
using System.Collections.Generic;
using static Basic.DotNetHelpers;
using RT_InterfaceListAdapter;
using rt_basic;
using Melnotro.WorkspaceManager.Core;

namespace Melnotro.WorkspaceManager.Comparators;

internal class Document : DMObject
{
    /// <summary>
    /// Both hold every component, keyed by unique id and by physical designator; null until
    /// ComponentSearchList_Create and again after ClearAllSearchLists.
    /// </summary>
    private SortedListWithDuplicates<Component> componentsSortedByUniqueId;
    private SortedListWithDuplicates<Component> componentsSortedByDesignator;
    /// <summary>
    /// Created empty by MatchingVariantComponentList_Create and reset by ClearAllSearchLists.
    /// </summary>
    private Dictionary<IPart, IPart> matchingVariantComponents;
    /// <summary>
    /// Keyed by the string id of the upper-cased name, so two names differing only in case share
    /// one slot.
    /// </summary>
    private Dictionary<int, Net> netsSortedByName;
    private Dictionary<int, PinPair> pinPairsSortedByName;

    /// <summary>
    /// One wrapped component list per super-assembly id, filled on first request.
    /// </summary>
    private Dictionary<string, DMObjectList> mbaComponents;

    private DMObjectList components;

    private DMObjectList nets;

    private DMObjectList pinPairs;

    private DMObjectList systemDesignModules;

    private DMObjectList harnessDefinitions;

    public IDocument DocumentIntf { get; private set; }

    public Project Project { get; }

    public IServerDocument ServerDocument { get; }

    public string FullPath { get; }

    public string DocumentID { get; }

    public string DocumentKind { get; }

    public string PhysicalRoomName { get; }

    public DMObjectList Components => components ?? (components = GetComponents());

    public DMObjectList Nets => nets ?? (nets = GetNets());

    public DMObjectList PinPairs => pinPairs ?? (pinPairs = GetPinPairs());

    public DMObjectList SystemDesignModules => systemDesignModules ?? (systemDesignModules = GetSystemDesignModules());

    public DMObjectList HarnessDefinitions => harnessDefinitions ?? (harnessDefinitions = GetHarnessDefinitions());

    public Document(IDocument document)
        : base(document)
    {
        DocumentIntf = document;
        Project = (Project)WrapperFactory.Instance.ConnectiveToProject(document.DM_Project());
        ServerDocument = document.DM_ServerDocument();
        FullPath = document.DM_FullPath().Unnull();
        DocumentID = document.DM_DocumentID().Unnull();
        DocumentKind = document.DM_DocumentKind().Unnull();
        PhysicalRoomName = document.DM_PhysicalRoomName().Unnull();
        // The search lists start unbuilt; the create methods fill them on demand.
        componentsSortedByUniqueId = null;
        componentsSortedByDesignator = null;
        matchingVariantComponents = null;
    }

    public void ComponentSearchList_Create()
    {
        // Returns early if either list exists, so the lists stay as first built until
        // ClearAllSearchLists runs.
        if (componentsSortedByUniqueId != null || componentsSortedByDesignator != null)
        {
            return;
        }

        int count = Components.Count;
        componentsSortedByUniqueId = new SortedListWithDuplicates<Component>(count);
        componentsSortedByDesignator = new SortedListWithDuplicates<Component>(count);
        // The foreach casts each element to Component and throws on any other wrapper type.
        foreach (Component component in Components)
        {
            componentsSortedByUniqueId.Add(new KeyValuePair<string, Component>(component.UniqueId, component));
            componentsSortedByDesignator.Add(new KeyValuePair<string, Component>(component.PhysicalDesignator, component));
        }

        // Lookups in FastFindComponentById use this same comparer, which BinarySearch requires to
        // give meaningful results.
        componentsSortedByUniqueId.Sort(SortedListWithDuplicates<Component>.ComparerIgnoreCase);
        componentsSortedByDesignator.Sort(SortedListWithDuplicates<Component>.ComparerIgnoreCase);
    }

    public void MatchingVariantComponentList_Create()
    {
        // An existing dictionary keeps its entries.
        if (matchingVariantComponents == null)
        {
            matchingVariantComponents = new Dictionary<IPart, IPart>();
        }
    }

    public void NetSearchList_Create(bool buildPinLists)
    {
        if (netsSortedByName != null)
        {
            return;
        }

        netsSortedByName = new Dictionary<int, Net>();
        foreach (Net net in Nets)
        {
            // Search ids are initialised for every net when asked, including nets that are not
            // added below.
            if (buildPinLists)
            {
                net.SearchIDs_Initialize();
            }

            int lValueId = net.FullNetName_Upper_ValueId;
            // Only the first valid net per name id is kept; an invalid net is not added, so it
            // does not block a later valid net with the same name.
            if (!netsSortedByName.ContainsKey(lValueId) && net.IsValidForComparison)
            {
                netsSortedByName.Add(lValueId, net);
            }
        }
    }

    public void PinPairsSearchList_Create(bool buildPrimitivesLists)
    {
        if (pinPairsSortedByName != null)
        {
            return;
        }

        pinPairsSortedByName = new Dictionary<int, PinPair>();
        foreach (PinPair pinPair in PinPairs)
        {
            // Same pattern as nets: primitives lists are set up for every pin pair, and only the
            // first valid pin pair per name id is indexed.
            if (buildPrimitivesLists)
            {
                pinPair.SearchIDs_Initialize();
            }

            int lValueId = pinPair.Name_Upper_ValueId;
            if (!pinPairsSortedByName.ContainsKey(lValueId) && pinPair.IsValidForComparison)
            {
                pinPairsSortedByName.Add(lValueId, pinPair);
            }
        }
    }

    public void HarnessNetSearchIds_Create()
    {
        // Harness nets get their search ids initialised but are not added to netsSortedByName; the
        // count is read again on each pass.
        for (int i = 0; i < DocumentIntf.DM_HarnessNetCount(); i++)
        {
            ((Net)WrapperFactory.Instance.GetOrCreateWrapper(DocumentIntf.DM_HarnessNets(i))).SearchIDs_Initialize();
        }
    }

    public void ClearAllSearchLists()
    {
        componentsSortedByUniqueId = null;
        componentsSortedByDesignator = null;
        netsSortedByName = null;
        pinPairsSortedByName = null;
        matchingVariantComponents = null;
    }

    public Component FastFindComponentById(string idToFind)
    {
        // Null or empty ids return null without searching.
        if (string.IsNullOrEmpty(idToFind))
        {
            return null;
        }

        // The key carries a null component, since only the string part is compared.
        KeyValuePair<string, Component> key = new KeyValuePair<string, Component>(idToFind, null);
        int foundIndex;
        // Unique ids are tried first, then the same text as a designator; a list that has not been
        // built is skipped, so before ComponentSearchList_Create this returns null. When several
        // components share a key, the index found by the binary search decides which one comes
        // back.
        if (componentsSortedByUniqueId != null)
        {
            foundIndex = componentsSortedByUniqueId.BinarySearch(key, SortedListWithDuplicates<Component>.ComparerIgnoreCase);
            if (foundIndex >= 0)
            {
                return componentsSortedByUniqueId[foundIndex].Value;
            }
        }

        if (componentsSortedByDesignator != null)
        {
            foundIndex = componentsSortedByDesignator.BinarySearch(key, SortedListWithDuplicates<Component>.ComparerIgnoreCase);
            if (foundIndex >= 0)
            {
                return componentsSortedByDesignator[foundIndex].Value;
            }
        }

        return null;
    }

    public Net FastFindNetByName(Net aCheckNet)
    {
        int nameId = aCheckNet.FullNetName_Upper_ValueId;
        // A name id of 0 returns null without a lookup.
        if (nameId == 0)
        {
            return null;
        }

        // Requires NetSearchList_Create to have run since the last ClearAllSearchLists, as the
        // dictionary is read without a null check.
        if (netsSortedByName.TryGetValue(nameId, out var value))
        {
            return value;
        }

        return null;
    }

    public PinPair FastFindPinPairByName(PinPair aCheckPinPair)
    {
        int nameId = aCheckPinPair.Name_Upper_ValueId;
        if (nameId == 0)
        {
            return null;
        }

        // Requires PinPairsSearchList_Create to have run since the last ClearAllSearchLists.
        if (pinPairsSortedByName.TryGetValue(nameId, out var value))
        {
            return value;
        }

        return null;
    }

    public DMObjectList GetMbaComponents(string aSuperAssId)
    {
        if (mbaComponents == null)
        {
            mbaComponents = new Dictionary<string, DMObjectList>();
        }

        // A null id makes the Dictionary lookup throw; any other id builds its list once, and that
        // list is cached before it is filled.
        if (!mbaComponents.TryGetValue(aSuperAssId, out var value))
        {
            value = new DMObjectList(this);
            mbaComponents.Add(aSuperAssId, value);
            IInterfaceList aList = DMObjectHelper.GetMbaComponents(DocumentIntf, aSuperAssId);
            IInterfaceListAdapter interfaceListAdapter = Factory.CreateInterfaceListAdapter(aList);
            int count = interfaceListAdapter.GetCount();
            for (int i = 0; i < count; i++)
            {
                // Entries that are not IComponent become null through the as cast before reaching
                // the factory.
                value.Add(WrapperFactory.Instance.GetOrCreateWrapper(interfaceListAdapter.Get(i) as IComponent));
            }
        }

        return value;
    }

    private DMObjectList GetHarnessDefinitions()
    {
        DMObjectList dMObjectList = new DMObjectList(this);
        // Documents that are not harness-definition documents get an empty list, which is cached
        // like any other.
        if (!(DocumentIntf is RT_SystemDesign.ECO.IHarnessDefinitionDocument harnessDefinitionDocument))
        {
            return dMObjectList;
        }

        int harnessDefinitionCount = harnessDefinitionDocument.DM_HarnessDefinitionCount();
        for (int i = 0; i < harnessDefinitionCount; i++)
        {
            dMObjectList.Add(WrapperFactory.Instance.GetOrCreateWrapper(harnessDefinitionDocument.DM_HarnessDefinitions(i)));
        }

        return dMObjectList;
    }

    /// <summary>
    /// This and the getters below wrap items in index order into lists owned by this document.
    /// </summary>
    private DMObjectList GetComponents()
    {
        DMObjectList dMObjectList = new DMObjectList(this);
        int componentCount = DocumentIntf.DM_ComponentCount();
        for (int i = 0; i < componentCount; i++)
        {
            dMObjectList.Add(WrapperFactory.Instance.GetOrCreateWrapper(DocumentIntf.DM_Components(i)));
        }

        return dMObjectList;
    }

    private DMObjectList GetNets()
    {
        DMObjectList dMObjectList = new DMObjectList(this);
        int netCount = DocumentIntf.DM_NetCount();
        for (int i = 0; i < netCount; i++)
        {
            dMObjectList.Add(WrapperFactory.Instance.GetOrCreateWrapper(DocumentIntf.DM_Nets(i)));
        }

        return dMObjectList;
    }

    private DMObjectList GetPinPairs()
    {
        DMObjectList dMObjectList = new DMObjectList(this);
        int pinPairCount = DocumentIntf.DM_PinPairsCount();
        for (int i = 0; i < pinPairCount; i++)
        {
            dMObjectList.Add(WrapperFactory.Instance.GetOrCreateWrapper(DocumentIntf.DM_PinPair(i)));
        }

        return dMObjectList;
    }

    private DMObjectList GetSystemDesignModules()
    {
        DMObjectList dMObjectList = new DMObjectList(this);
        int moduleCount = DocumentIntf.ModuleCount();
        for (int i = 0; i < moduleCount; i++)
        {
            dMObjectList.Add(WrapperFactory.Instance.GetOrCreateWrapper(DocumentIntf.Modules(i)));
        }

        return dMObjectList;
    }
}
