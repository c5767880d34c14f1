/*
 * Adapters that wrap workspace data-model objects (rooms, search paths, sheet number records,
 * sheet structures, sheet symbols, signals, signal links, the signal manager and signal nodes) and
 * expose them through the DM_-style and IWSM_ interfaces. Each adapter holds no state of its own
 * beyond its base class; every member reads the wrapped object again through GetAdaptedObject<T>()
 * and forwards to it. Object-valued results are passed through BasicUtils.ObjectSupports, whose
 * out value is returned as is. Collections are exposed as a count method paired with an indexed
 * getter that casts each entry to its concrete model type. String setters pass their argument
 * through DXP.StringUtils.Unnull before storing it.
 */
using Melnotro.Dxp.ObjectModelSupport;

using System;
using Rt_TreeListAdapter;
using RT_InterfaceListAdapter;
using RT_PCB;
using RT_Workspace;
using Rt_Util;
using WS_Interfaces;
namespace Melnotro.WorkspaceManager.DataModel;


/// <summary>
/// Adapter for a Room; its getters return the room's corner coordinates, layer, name and scope
/// expression unchanged, and DM_SetRoomPCBHandle is its only member that changes the room.
/// </summary>
internal class RoomAdapter : ConnectiveAdapter, IRoom, IWSM_Room
{
	public RoomAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    /// <summary>
    /// An expression-bodied property, so GetAdaptedObject&lt;Room&gt;() runs again on every access
    /// rather than being cached in a field.
    /// </summary>
    private Room AdaptedObject => GetAdaptedObject<Room>();
    public int DM_HX()
    {
	    return AdaptedObject.HX;
    }

    public int DM_HY()
    {
	    return AdaptedObject.HY;
    }

    public int DM_Layer()
    {
	    // The layer value is cast to int, so callers get its numeric value rather than the model's
	    // own type.
	    return (int) AdaptedObject.Layer;
    }

    public int DM_LX()
    {
	    return AdaptedObject.LX;
    }

    public int DM_LY()
    {
	    return AdaptedObject.LY;
    }

    public string DM_RoomName()
    {
	    return AdaptedObject.RoomName;
    }

    public string DM_Scope1Expression()
    {
        return AdaptedObject.Scope1Expression;
    }

    /// <summary>
    /// The argument is typed object but must be an IPCB_Primitive; any other type makes the cast
    /// throw InvalidCastException before the room is touched.
    /// </summary>
    public void DM_SetRoomPCBHandle(object argPCBRoomHandle)
    {
	    // CreatePCBEntity runs before PCBEntity is read on the next line, so the handle is set on
	    // whatever PCBEntity holds once that call has run.
	    AdaptedObject.CreatePCBEntity((IPCB_Primitive) argPCBRoomHandle);
	    // The same argument is cast a second time to read its handle through GetState_Handle.
	    AdaptedObject.PCBEntity.SetHandle(((IPCB_Primitive) argPCBRoomHandle).GetState_Handle());
    }

    public IComponentClass ComponentClass()
    {
        // The boolean result of ObjectSupports is discarded; only the out value reaches the
        // caller, so whatever it yields for an unsupported or missing component class is returned
        // unchanged.
        BasicUtils.ObjectSupports<IComponentClass>(AdaptedObject.ComponentClass, out IComponentClass result);
        return result;
    }
	
};


/// <summary>
/// Adapter for a SearchPath; the DM_ getters read it, and SetPath and SetIncludeSubFolders write
/// straight into the same wrapped object.
/// </summary>
internal class SearchPathAdapter : ConnectiveAdapter, ISearchPath, IExportableToTreeNode, IWSM_SearchPath
{
    public SearchPathAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SearchPath AdaptedObject => GetAdaptedObject<SearchPath>();
    public string DM_AbsolutePath()
    {
	    // The absolute form comes from GetState_AbsolutePath, while DM_Path below returns the
	    // stored Path property as written.
	    return AdaptedObject.GetState_AbsolutePath();
    }

    public bool DM_IncludeSubFolders()
    {
	    return AdaptedObject.IncludeSubFolders;
    }

    public string DM_Path()
    {
	    return AdaptedObject.Path;
    }
    
    public IProject DM_Project()
    {
        BasicUtils.ObjectSupports<IProject>(AdaptedObject.Project, out IProject result);
        return result;
    }
    
    public string DisplayPath()
    {
	    return AdaptedObject.DisplayPath();
    }

    /// <summary>
    /// The caller supplies and owns the list; this method only forwards it, and the search path
    /// fills it.
    /// </summary>
    public void FindAllLibrariesOnPath(IInterfaceListAdapter argList)
    {
	    AdaptedObject.FindAllLibrariesOnPath(argList);
    }
    
    public IWSM_SearchPath Replicate()
    {
        // Replicate is called on the wrapped path and the copy is looked up as IWSM_SearchPath, so
        // the caller gets an interface over the new object, not this adapter.
        BasicUtils.ObjectSupports<IWSM_SearchPath>(AdaptedObject.Replicate(), out IWSM_SearchPath result);
        return result;
    }

    public void SetIncludeSubFolders(bool argValue)
    {
	    AdaptedObject.IncludeSubFolders = argValue;
    }

    /// <summary>
    /// The path goes through Unnull before it is stored, as in every string setter in this
    /// document.
    /// </summary>
    public void SetPath(string argValue)
    {
	    AdaptedObject.Path = DXP.StringUtils.Unnull(argValue);
    }
}


/// <summary>
/// Derives from BaseAdapter rather than ConnectiveAdapter and offers only three read-only getters:
/// document name, sheet number and unique ID path.
/// </summary>
internal class SheetNumberRecordAdapter : BaseAdapter, ISheetNumberRecord
{
    public SheetNumberRecordAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SheetNumberRecord AdaptedObject => GetAdaptedObject<SheetNumberRecord>();
    public string GetDocumentName()
    {
	    return AdaptedObject.DocumentName;
    }

    public string GetSheetNumber()
    {
	    return AdaptedObject.SheetNumber;
    }

    public string GetUniqueIDPath()
    {
	    return AdaptedObject.UniqueIDPath;
    }
};


/// <summary>
/// Adapter over a SheetStructure; cross-probing and the designator, image index and target path
/// reads are all delegated without extra logic.
/// </summary>
internal class SheetStructureAdapter : BaseAdapter, IWSM_SheetStructure
{
    public SheetStructureAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SheetStructure AdaptedObject => GetAdaptedObject<SheetStructure>();
    public void CrossProbe(bool argOnlyIfOpen)
    {
	    // The argOnlyIfOpen flag is passed through untouched; its meaning lives in
	    // SheetStructure.CrossProbe.
	    AdaptedObject.CrossProbe(argOnlyIfOpen);
    }

    public string GetDesignator()
    {
	    return AdaptedObject.GetDesignator();
    }

    public int GetImageIndex()
    {
	    return AdaptedObject.GetImageIndex();
    }

    public string GetTargetPath()
    {
	    return AdaptedObject.GetTargetPath();
    }
};


/// <summary>
/// Adapter for a SheetSymbol: read access to its designators, library and identity fields, indexed
/// access to child sheets and sheet entries, replication, and setters for its string fields.
/// </summary>
internal class SheetSymbolAdapter : ConnectiveAdapter, ISheetSymbol, IWSM_SheetSymbol
{
    public SheetSymbolAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SheetSymbol AdaptedObject => GetAdaptedObject<SheetSymbol>();
    public string DM_CalculatedDesignator()
    {
	    return AdaptedObject.CalculatedDesignator;
    }

    public IDocument DM_ChildSheet(int argIndex)
    {
        IDocument result = null;
        // Out-of-range indices yield null instead of reaching the collection; with three child
        // sheets, index 2 is looked up and index 3 or -1 returns null. An in-range entry that is
        // not a SourceDocument makes the cast throw.
        if (AdaptedObject.ChildSheets.Count > 0 && argIndex >= 0 && argIndex < AdaptedObject.ChildSheets.Count)
                BasicUtils.ObjectSupports<IDocument>((SourceDocument) AdaptedObject.ChildSheets[argIndex], out result);

        return result;
    }
    /// <summary>
    /// Valid indices for DM_ChildSheet run from 0 to this count minus one.
    /// </summary>
    public int DM_ChildSheetCount()
    {
	    return AdaptedObject.ChildSheets.Count;
    }

    public string DM_DesignItemID()
    {
	    return AdaptedObject.DesignItemId;
    }

    public bool DM_IsReuseSheetSymbol()
    {
        return false;
    }

    public string DM_ItemGUID()
    {
	    return AdaptedObject.ItemGUID;
    }

    public string DM_LogicalDesignator()
    {
	    return AdaptedObject.LogicalDesignator;
    }

    public string DM_PhysicalDesignator()
    {
	    return AdaptedObject.PhysicalDesignator();
    }

    public string DM_RawSheetSymbolFileName()
    {
	    return AdaptedObject.RawSheetSymbolFileName;
    }

    public ISheetSymbol DM_Replicate(IDMObject argDocument)
    {
        // A null argDocument is passed to Replicate as null; otherwise it is converted to its
        // Connective class through Adapters.ToClass first. The replica is then looked up as
        // ISheetSymbol.
        BasicUtils.ObjectSupports<ISheetSymbol>(AdaptedObject.Replicate(argDocument != null ? Adapters.ToClass<Connective>(argDocument) : null), out ISheetSymbol result);
        return result;
    }

    public string DM_RevisionGUID()
    {
	    return AdaptedObject.RevisionGUID;
    }

    public INetItem DM_SheetEntries(int argIndex)
    {
        // Unlike DM_ChildSheet there is no range check here, so an out-of-range index goes
        // straight to the SheetEntrys indexer, and a non-SheetEntry entry makes the cast throw.
        BasicUtils.ObjectSupports<INetItem>((SheetEntry) AdaptedObject.SheetEntrys[argIndex], out INetItem result);
        return result;
    }
    public int DM_SheetEntryCount()
    {
	    return AdaptedObject.SheetEntrys.Count;
    }

    public string DM_SheetSymbolFileName()
    {
	    return AdaptedObject.SheetSymbolFileName;
    }

    public string DM_SourceLibraryName()
    {
	    return AdaptedObject.SourceLibraryName;
    }

    public int DM_SymbolType()
    {
	    // The symbol type is returned as its underlying int value.
	    return (int) AdaptedObject.SymbolType;
    }

    public string DM_UniqueId()
    {
	    return AdaptedObject.UniqueIdName;
    }

    public string DM_VaultGUID()
    {
	    return AdaptedObject.VaultGUID;
    }
    public int ChannelIndex()
    {
        return AdaptedObject.ChannelIndex;
    }
    public bool IsMultiChannelExpansion()
    {
        return AdaptedObject.IsMultiChannelExpansion;
    }
    public ILibraryUpdatePartOptions LibUpdateOptions()
    {
        // As with the other ObjectSupports lookups, the out value is returned even when the check
        // reports failure.
        BasicUtils.ObjectSupports<ILibraryUpdatePartOptions>(AdaptedObject.LibUpdateOptions, out ILibraryUpdatePartOptions result);
        return result;
    }

    public void SetDesignItemID(string argValue)
    {
	    // DesignItemId is stored after Unnull, and the six setters that follow write their fields
	    // the same way.
	    AdaptedObject.DesignItemId = DXP.StringUtils.Unnull(argValue);
    }

    public void SetItemGUID(string argValue)
    {
	    AdaptedObject.ItemGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetRawSheetSymbolFileName(string argValue)
    {
	    AdaptedObject.RawSheetSymbolFileName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetRevisionGUID(string argValue)
    {
	    AdaptedObject.RevisionGUID = DXP.StringUtils.Unnull(argValue);
    }

    public void SetSheetSymbolFileName(string argValue)
    {
	    AdaptedObject.SheetSymbolFileName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetSourceLibraryName(string argValue)
    {
	    AdaptedObject.SourceLibraryName = DXP.StringUtils.Unnull(argValue);
    }

    public void SetVaultGUID(string argValue)
    {
	    AdaptedObject.VaultGUID = DXP.StringUtils.Unnull(argValue);
    }
};


/// <summary>
/// Extends SheetStructureAdapter, so the four inherited members read the object as a SheetStructure
/// while the two added here read it as a SheetSymbolStructure.
/// </summary>
internal class SheetSymbolStructureAdapter : SheetStructureAdapter, IWSM_SheetSymbolStructure
{
    public SheetSymbolStructureAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    /// <summary>
    /// Private, so it does not clash with the base class's own AdaptedObject; both resolve to the
    /// same wrapped object through GetAdaptedObject.
    /// </summary>
    private SheetSymbolStructure AdaptedObject => GetAdaptedObject<SheetSymbolStructure>();
    public string GetRefDocName(int argIndex)
    {
	    // Valid indices run below GetRefDocNameCount; range handling is left to
	    // SheetSymbolStructure.GetRefDocName.
	    return AdaptedObject.GetRefDocName(argIndex);
    }

    public int GetRefDocNameCount()
    {
	    return AdaptedObject.GetRefDocNameCount();
    }
};


/// <summary>
/// Adapter for a Signal: bus kind, range bounds and width, plus count and index pairs for driver
/// and target bits, driver and target links, naming nodes and linked subnets.
/// </summary>
internal class SignalAdapter : ConnectiveAdapter, ISignal
{
    public SignalAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private Signal AdaptedObject => GetAdaptedObject<Signal>();
    public TBusKind DM_BusKind()
    {
	    return AdaptedObject.BusKind;
    }

    public int DM_DriverBitCount(int argBitNo)
    {
        // DriverBits[argBitNo] is cast to ConnectiveList and its Count returned; an entry of
        // another type makes the cast throw.
        return ((ConnectiveList) AdaptedObject.DriverBits[argBitNo]).Count;
    }
    public ISignalNode DM_DriverBits(int argBitNo, int argIndex)
    {
        // Reads through GetDriverBits with the same bit number and an index, which suits looping
        // the index below DM_DriverBitCount for that bit.
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.GetDriverBits(argBitNo, argIndex), out ISignalNode result);
        return result;
    }
    public int DM_DriverLinkCount()
    {
	    return AdaptedObject.DriverLinks.Count;
    }
    public ISignalLink DM_DriverLinks(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignalLink>((SignalLink) AdaptedObject.DriverLinks[argIndex], out ISignalLink result);
        return result;
    }
    public int DM_NamerCount()
    {
	    // The namer count is the size of the Nodes list that DM_Namers indexes into.
	    return AdaptedObject.Nodes.Count;
    }
    /// <summary>
    /// Each entry in Nodes is cast to SignalNode before the ISignalNode lookup; an entry of another
    /// type makes the cast throw.
    /// </summary>
    public ISignalNode DM_Namers(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignalNode>((SignalNode) AdaptedObject.Nodes[argIndex], out ISignalNode result);
        return result;
    }
    public string DM_PowerName()
    {
	    return AdaptedObject.PowerName();
    }
    public ISignalNode DM_PowerNode()
    {
        // PowerNode and PrimaryNode are single properties, not list entries, so no index or cast
        // is involved.
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.PowerNode, out ISignalNode result);
        return result;
    }

    public string DM_Prefix()
    {
	    return AdaptedObject.Prefix;
    }
    public ISignalNode DM_PrimaryNode()
    {
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.PrimaryNode, out ISignalNode result);
        return result;
    }

    public string DM_Range1()
    {
	    return AdaptedObject.Range1;
    }

    public string DM_Range2()
    {
	    return AdaptedObject.Range2;
    }

    public int DM_RangeMax()
    {
	    // RangeMin and RangeMax are method calls on the signal, while RangeValue1 and RangeValue2
	    // below are stored properties.
	    return AdaptedObject.RangeMax();
    }

    public int DM_RangeMin()
    {
	    return AdaptedObject.RangeMin();
    }

    public int DM_RangeValue1()
    {
	    return AdaptedObject.RangeValue1;
    }

    public int DM_RangeValue2()
    {
	    return AdaptedObject.RangeValue2;
    }

    public int DM_SubNetCount()
    {
	    return AdaptedObject.LinkedSubNets.Count;
    }
    public ISubNet DM_SubNets(int argIndex)
    {
        // Indexes LinkedSubNets, the same list whose size DM_SubNetCount reports, casting each
        // entry to SubNet.
        BasicUtils.ObjectSupports<ISubNet>((SubNet) AdaptedObject.LinkedSubNets[argIndex], out ISubNet result);
        return result;
    }
    public int DM_TargetBitCount(int argBitNo)
    {
        // Mirrors DM_DriverBitCount, but over the TargetBits list.
        return ((ConnectiveList) AdaptedObject.TargetBits[argBitNo]).Count;
    }
    public ISignalNode DM_TargetBits(int argBitNo, int argIndex)
    {
        // Mirrors DM_DriverBits, reading through GetTargetBits with a bit number and an index.
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.GetTargetBits(argBitNo, argIndex), out ISignalNode result);
        return result;
    }
    public int DM_TargetLinkCount()
    {
	    return AdaptedObject.TargetLinks.Count;
    }
    public ISignalLink DM_TargetLinks(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignalLink>((SignalLink) AdaptedObject.TargetLinks[argIndex], out ISignalLink result);
        return result;
    }
    public int DM_Width()
    {
	    return AdaptedObject.Width();
    }
};


/// <summary>
/// Adapter for a SignalLink: the driver and target ends each expose a node, range strings and
/// values, range bounds and the owning signal, all read from the link.
/// </summary>
internal class SignalLinkAdapter : ConnectiveAdapter, ISignalLink
{
    public SignalLinkAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SignalLink AdaptedObject => GetAdaptedObject<SignalLink>();
    public ISignalNode DM_DriverNode()
    {
        // DriverNode is read as a property here, while DM_DriverSignal below calls DriverSignal()
        // as a method.
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.DriverNode, out ISignalNode result);
        return result;
    }
    public string DM_DriverNodeRange1()
    {
	    return AdaptedObject.DriverNodeRange1();
    }

    public string DM_DriverNodeRange2()
    {
	    return AdaptedObject.DriverNodeRange2();
    }

    public int DM_DriverNodeRangeValue1()
    {
	    return AdaptedObject.DriverNodeRangeValue1();
    }

    public int DM_DriverNodeRangeValue2()
    {
	    return AdaptedObject.DriverNodeRangeValue2();
    }

    public int DM_DriverRangeMax()
    {
	    return AdaptedObject.DriverRangeMax();
    }

    public int DM_DriverRangeMin()
    {
	    return AdaptedObject.DriverRangeMin();
    }
    public ISignal DM_DriverSignal()
    {
        BasicUtils.ObjectSupports<ISignal>(AdaptedObject.DriverSignal(), out ISignal result);
        return result;
    }
    public ISignalNode DM_TargetNode()
    {
        BasicUtils.ObjectSupports<ISignalNode>(AdaptedObject.TargetNode, out ISignalNode result);
        return result;
    }

    public string DM_TargetNodeRange1()
    {
	    return AdaptedObject.TargetNodeRange1();
    }

    public string DM_TargetNodeRange2()
    {
	    return AdaptedObject.TargetNodeRange2();
    }

    public int DM_TargetNodeRangeValue1()
    {
	    return AdaptedObject.TargetNodeRangeValue1();
    }

    public int DM_TargetNodeRangeValue2()
    {
	    return AdaptedObject.TargetNodeRangeValue2();
    }

    public int DM_TargetRangeMax()
    {
	    return AdaptedObject.TargetRangeMax();
    }

    public int DM_TargetRangeMin()
    {
	    return AdaptedObject.TargetRangeMin();
    }
    public ISignal DM_TargetSignal()
    {
        BasicUtils.ObjectSupports<ISignal>(AdaptedObject.TargetSignal(), out ISignal result);
        return result;
    }
};


/// <summary>
/// Adapter for a SignalManager with count and index pairs for entity ports, instances, instance
/// kinds, signals and subnets.
/// </summary>
internal class SignalManagerAdapter : ConnectiveAdapter, ISignalManager
{
    public SignalManagerAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SignalManager AdaptedObject => GetAdaptedObject<SignalManager>();
    public int DM_EntityPortCount()
    {
	    return AdaptedObject.EntityPorts.Count;
    }
    public IEntityPort DM_EntityPorts(int argIndex)
    {
        BasicUtils.ObjectSupports<IEntityPort>((EntityPort) AdaptedObject.EntityPorts[argIndex], out IEntityPort result);
        return result;
    }
    public int DM_InstanceCount()
    {
	    return AdaptedObject.Instances.Count;
    }

    public int DM_InstanceKindCount()
    {
	    return AdaptedObject.InstanceKinds.Count;
    }
    public IInstance DM_InstanceKinds(int argIndex)
    {
        // InstanceKinds and Instances are separate lists, but entries of both are cast to
        // Instance.
        BasicUtils.ObjectSupports<IInstance>((Instance) AdaptedObject.InstanceKinds[argIndex], out IInstance result);
        return result;
    }
    public IInstance DM_Instances(int argIndex)
    {
        BasicUtils.ObjectSupports<IInstance>((Instance) AdaptedObject.Instances[argIndex], out IInstance result);
        return result;
    }

    public int DM_SignalCount()
    {
	    return AdaptedObject.Signals.Count;
    }
    public ISignal DM_Signals(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignal>((Signal) AdaptedObject.Signals[argIndex], out ISignal result);
        return result;
    }

    public int DM_SubNetCount()
    {
	    return AdaptedObject.SubNets.Count;
    }
    public ISubNet DM_SubNets(int argIndex)
    {
        BasicUtils.ObjectSupports<ISubNet>((SubNet) AdaptedObject.SubNets[argIndex], out ISubNet result);
        return result;
    }
};


/// <summary>
/// Adapter for a SignalNode: bus index, direction, range data, name and description, plus its
/// links, entity port, net item, signal and subnet.
/// </summary>
internal class SignalNodeAdapter : ConnectiveAdapter, ISignalNode
{
    public SignalNodeAdapter(AbstractObject aAdaptedObject ) : base(aAdaptedObject) { }

    private SignalNode AdaptedObject => GetAdaptedObject<SignalNode>();
    public int DM_BusIndex()
    {
	    return AdaptedObject.BusIndex();
    }

    public string DM_ConstantExpression()
    {
	    return AdaptedObject.ConstantExpression();
    }

    public TSignalDirection DM_Direction()
    {
	    return AdaptedObject.Direction();
    }

    public int DM_DriverLinkCount()
    {
	    // The driver link count is the size of the node's DriverNodes list, whose entries
	    // DM_DriverLinks casts to SignalLink.
	    return AdaptedObject.DriverNodes.Count;
    }
    public ISignalLink DM_DriverLinks(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignalLink>((SignalLink) AdaptedObject.DriverNodes[argIndex], out ISignalLink result);
        return result;
    }
    public IEntityPort DM_EntityPort()
    {
        // The entity port is computed by GetConnectedEntityPort each call rather than read from a
        // stored field.
        BasicUtils.ObjectSupports<IEntityPort>(AdaptedObject.GetConnectedEntityPort(), out IEntityPort result);
        return result;
    }

    public string DM_GetDescription()
    {
	    return AdaptedObject.GetDescription();
    }

    public string DM_GetName()
    {
	    return AdaptedObject.GetName();
    }

    public bool DM_IsDriver()
    {
	    return AdaptedObject.IsDriver();
    }
    public INetItem DM_NetItem()
    {
        BasicUtils.ObjectSupports<INetItem>(AdaptedObject.NetItem, out INetItem result);
        return result;
    }

    public string DM_Range1()
    {
	    return AdaptedObject.Range1();
    }

    public string DM_Range2()
    {
	    return AdaptedObject.Range2();
    }

    public int DM_RangeMax()
    {
	    return AdaptedObject.RangeMax();
    }

    public int DM_RangeMin()
    {
	    return AdaptedObject.RangeMin();
    }

    public int DM_RangeValue1()
    {
	    return AdaptedObject.RangeValue1();
    }

    public int DM_RangeValue2()
    {
	    return AdaptedObject.RangeValue2();
    }
    public ISignal DM_Signal()
    {
        BasicUtils.ObjectSupports<ISignal>(AdaptedObject.Signal, out ISignal result);
        return result;
    }
    public ISubNet DM_SubNet()
    {
        BasicUtils.ObjectSupports<ISubNet>(AdaptedObject.SubNet, out ISubNet result);
        return result;
    }

    public int DM_TargetLinkCount()
    {
	    // Likewise the target link count comes from TargetNodes, and DM_TargetLinks casts those
	    // entries to SignalLink.
	    return AdaptedObject.TargetNodes.Count;
    }
    public ISignalLink DM_TargetLinks(int argIndex)
    {
        BasicUtils.ObjectSupports<ISignalLink>((SignalLink) AdaptedObject.TargetNodes[argIndex], out ISignalLink result);
        return result;
    }
    public int DM_Width()
    {
	    return AdaptedObject.Width();
    }
};
