// Interop imports
using System;
using System.Runtime.InteropServices;

namespace PCBDataModel.Interfaces.Primitive
{
    /// <summary>
    /// Guid fixes the interface identifier, and InterfaceIsIUnknown lays out the vtable as the
    /// three IUnknown slots followed by the members below in declaration order. Inserting, removing
    /// or reordering any member shifts every later slot and breaks the binary layout shared with
    /// native callers, so new members belong at the end. .NET interop does not lay out inherited
    /// IPCBDM_Object members in this vtable, which is why UID is declared again here.
    /// </summary>
    [ComVisible(true), Guid("EF9BD8FD-1037-4BD4-87B0-5BAEA67C66BB"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_Primitive : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        /// <summary>
        /// UID comes back as a raw pointer-sized IntPtr, so the marshaller does no conversion and
        /// no reference counting on it.
        /// </summary>
        System.IntPtr UID();
        /// <summary>
        /// With UnmanagedType.Interface the returned pointer is wrapped as a COM reference. A
        /// caller that needs a more specific interface than IPCBDM_Object must cast, which performs
        /// a QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GenericObject.IPCBDM_Object GetProperty_DataModel();
        /// <summary>
        /// A managed null passed here reaches the native side as a null interface pointer.
        /// </summary>
        void SetProperty_DataModel([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GenericObject.IPCBDM_Object argValue);
        /// <summary>
        /// TObjectId travels by value, so its managed definition must match the native size and
        /// layout exactly.
        /// </summary>
        RT_PCB.TObjectId GetProperty_ObjectID();
        void SetProperty_ObjectID(RT_PCB.TObjectId argValue);
        /// <summary>
        /// The layer getter and setter exchange the same TV7_Layer value type by value.
        /// </summary>
        Basic.TV7_Layer GetProperty_Layer();
        void SetProperty_Layer(Basic.TV7_Layer argValue);
        /// <summary>
        /// The rectangle is returned as a whole TCoordRect struct. GetState_BoundingRectangle below
        /// hands back the same four edges as separate out integers.
        /// </summary>
        Basic.TCoordRect GetProperty_BoundingRectangle();
        /// <summary>
        /// [In] on a struct passed by value matches the default direction, so the callee's changes
        /// never reach the caller.
        /// </summary>
        void SetProperty_BoundingRectangle([In] Basic.TCoordRect argValue);
        /// <summary>
        /// The VNext, VPrev, VTail, VComponent, VNet and VPolygon accessors all take and return
        /// IPCBDM_Primitive. Each getter therefore gives back the full primitive interface without
        /// a cast, and a null reference maps to a null interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VNext();
        void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VPrev();
        void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VTail();
        void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VComponent();
        void SetProperty_VComponent([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VNet();
        void SetProperty_VNet([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_VPolygon();
        void SetProperty_VPolygon([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
        /// <summary>
        /// UnmanagedType.I1 overrides the COM interop default for bool, a two-byte VARIANT_BOOL,
        /// with a single byte in which zero is false and any nonzero value is true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        /// <summary>
        /// The setter uses the same one-byte bool as InBoard, so both ends of the pair agree on
        /// size.
        /// </summary>
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Default();
        /// <summary>
        /// All four out integers are written by the callee, so a caller may pass uninitialised
        /// locals. The order of the arguments is low X, low Y, high X, high Y.
        /// </summary>
        void GetState_BoundingRectangle(out int argLowX, out int argLowY, out int argHighX, out int argHighY);
        /// <summary>
        /// TCopyMode crosses the boundary as its underlying integer, so the managed enum values
        /// must match the native ones.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDest, RT_PCB.TCopyMode argCopyMode);
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value, so its managed layout must match the native
        /// set representation.
        /// </summary>
        void SetKeepoutRestrictions(RT_PCB.TKeepoutRestrictionsSet argValue);
        void ClearScopeCache();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SharedUnionOwner is a further IPCBDM_Primitive reference with the same null and
        /// reference-wrapping behaviour as the V* accessors.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_SharedUnionOwner();
        void SetProperty_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argValue);
    } // interface PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive
} // namespace PCBDataModel.Interfaces.Primitive

namespace PCBDataModel.Interfaces.RectangularPrimitive
{
    /// <summary>
    /// Unlike IPCBDM_Primitive, this interface derives from nothing but IUnknown, so GetProperty_X1
    /// takes the first slot after the three IUnknown methods.
    /// </summary>
    [ComVisible(true), Guid("79E0999F-C888-4862-AABB-03764B5C4830"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_RectangularPrimitive
    {
        /// <summary>
        /// X1, Y1, X2 and Y2 are plain 32-bit integers, and each has its own getter and setter slot
        /// in that order.
        /// </summary>
        int GetProperty_X1();
        void SetProperty_X1([In] int argValue);
        int GetProperty_Y1();
        void SetProperty_Y1([In] int argValue);
        int GetProperty_X2();
        void SetProperty_X2([In] int argValue);
        int GetProperty_Y2();
        void SetProperty_Y2([In] int argValue);
        /// <summary>
        /// Rotation is the only floating-point value on this interface and is marshalled as an
        /// 8-byte double.
        /// </summary>
        double GetProperty_Rotation();
        void SetProperty_Rotation([In] double argValue);
        /// <summary>
        /// Sixteen getters follow in X/Y pairs under eight two-letter prefixes (BL, TL, TR, BR, BM,
        /// RM, TM, LM). Every one of them takes the same argExpandBy integer and returns a single
        /// integer coordinate, so getting one location costs two calls with the same argument.
        /// </summary>
        int GetFillBLX(int argExpandBy);
        int GetFillBLY(int argExpandBy);
        int GetFillTLX(int argExpandBy);
        int GetFillTLY(int argExpandBy);
        int GetFillTRX(int argExpandBy);
        int GetFillTRY(int argExpandBy);
        int GetFillBRX(int argExpandBy);
        int GetFillBRY(int argExpandBy);
        int GetFillBMX(int argExpandBy);
        int GetFillBMY(int argExpandBy);
        int GetFillRMX(int argExpandBy);
        int GetFillRMY(int argExpandBy);
        int GetFillTMX(int argExpandBy);
        int GetFillTMY(int argExpandBy);
        int GetFillLMX(int argExpandBy);
        int GetFillLMY(int argExpandBy);
    } // interface PCBDataModel.Interfaces.RectangularPrimitive.IPCBDM_RectangularPrimitive
} // namespace PCBDataModel.Interfaces.RectangularPrimitive

namespace PCBDataModel.Interfaces.SafeComparerCallback
{
    /// <summary>
    /// Containers and lists below receive this callback through SetProperty_OnCompare, Sort and
    /// BinarySearch. Compare gets two IPCBDM_ClientMapper references and returns an int.
    /// </summary>
    [ComVisible(true), Guid("7E57F701-AF1B-460A-95FE-04724C5BC10E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_InterfaceComparerCallback
    {
        int Compare([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem1, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem2);
    } // interface PCBDataModel.Interfaces.SafeComparerCallback.IPCBDM_InterfaceComparerCallback
} // namespace PCBDataModel.Interfaces.SafeComparerCallback

namespace PCBDataModel.Interfaces.SafeContainer
{
    /// <summary>
    /// Every item-level member works on IPCBDM_ClientMapper references. Whole-container operations
    /// take another IPCBDM_SafeContainer, and traversal goes through the separate iterator
    /// interface returned by CreateIterator.
    /// </summary>
    [ComVisible(true), Guid("895B52CC-DCA7-4166-9046-DAE19B83F815"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeContainer
    {
        /// <summary>
        /// The rebuild threshold, kind and comparer are get/set pairs. Each pair takes two
        /// consecutive vtable slots.
        /// </summary>
        int GetProperty_RebuildThreshold();
        void SetProperty_RebuildThreshold(int argValue);
        AbstractContainer.TContainerKind GetProperty_Kind();
        void SetProperty_Kind(AbstractContainer.TContainerKind argValue);
        /// <summary>
        /// OnCompare hands back the callback object that was installed. A null pointer reaches
        /// managed code as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeComparerCallback.IPCBDM_InterfaceComparerCallback GetProperty_OnCompare();
        void SetProperty_OnCompare([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeComparerCallback.IPCBDM_InterfaceComparerCallback argValue);
        void Insert([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void Delete([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void DeleteAll();
        /// <summary>
        /// At and AtPut address items by integer index, and AtInsert inserts at an index. IndexOf
        /// returns an integer position for an item.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper At(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper First();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Last();
        void AtPut(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void AtInsert(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        int Count();
        void Rebuild();
        /// <summary>
        /// RequiresRebuild and Rebuild are separate calls, so a caller can check the container's
        /// own verdict before paying for a rebuild.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RequiresRebuild();
        int MemoryUsed();
        void Pack();
        void FreeAll();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper KeyOf([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        /// <summary>
        /// Search reports success through its one-byte bool return and writes a position to
        /// argIndex. The caller must read the bool to know how to treat that index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Search([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argKey, out int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Exists([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        /// <summary>
        /// SetAcceptDuplicates has only a setter on this interface. There is no getter for reading
        /// the current setting back.
        /// </summary>
        void SetAcceptDuplicates([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// CopyTo, Add, Subtract and Intersect each take a second container through the same
        /// interface, so both operands can be any implementation of IPCBDM_SafeContainer.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argDestContainer);
        void Add([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        void Subtract([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        void Intersect([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer argContainer);
        /// <summary>
        /// The iterator comes back as a separate COM object with its own reference count,
        /// independent of the container's.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainerIterator CreateIterator();
    } // interface PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainer
    /// <summary>
    /// Traversal goes First and then repeated Next, and each call returns a IPCBDM_ClientMapper
    /// reference.
    /// </summary>
    [ComVisible(true), Guid("3C81A7E8-302B-4956-B145-1B08BD59EF39"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeContainerIterator
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper First();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Next();
        /// <summary>
        /// SetFilterArea takes two corner points as four plain integers rather than a rectangle
        /// struct.
        /// </summary>
        void SetFilterArea(int argX1, int argY1, int argX2, int argY2);
        /// <summary>
        /// The iterator declares its own Delete, separate from the container's Delete, and it takes
        /// the item to remove.
        /// </summary>
        void Delete([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
    } // interface PCBDataModel.Interfaces.SafeContainer.IPCBDM_SafeContainerIterator
} // namespace PCBDataModel.Interfaces.SafeContainer

namespace PCBDataModel.Interfaces.SafeGenericList
{
    /// <summary>
    /// The list adapter exchanges IPCBDM_ClientMapper references by integer index. Its capacity and
    /// count are set through separate methods.
    /// </summary>
    [ComVisible(true), Guid("0B89721F-3A64-4E0D-9288-E56766F08DDC"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeGenericListAdapter
    {
        int GetCapacity();
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetItem(int argIndex);
        void SetCapacity(int argValue);
        void SetCount(int argValue);
        void SetItem(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argValue);
        /// <summary>
        /// Add returns an integer, while Insert and AddRange return nothing.
        /// </summary>
        int Add([MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        /// <summary>
        /// AddRange and InsertRange take another list adapter as their source, not an array.
        /// </summary>
        void AddRange([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeGenericList.IPCBDM_SafeGenericListAdapter argSourceList);
        void Clear();
        int Remove([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void Delete(int argIndex);
        /// <summary>
        /// Extract returns a IPCBDM_ClientMapper reference, whereas Remove returns an integer for
        /// the same kind of argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Extract([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argValue);
        void Exchange(int argIndex1, int argIndex2);
        void Move(int argCurrentIndex, int argNewIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper First();
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper Last();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        int LastIndexOf([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void Insert(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem);
        void InsertRange(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeGenericList.IPCBDM_SafeGenericListAdapter argCollection);
        void Reverse();
        /// <summary>
        /// COM has no overloading, so each Sort and each BinarySearch overload is its own vtable
        /// slot in declaration order. The overload without a comparer always precedes the one that
        /// takes an IPCBDM_InterfaceComparerCallback.
        /// </summary>
        void Sort();
        void Sort([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeComparerCallback.IPCBDM_InterfaceComparerCallback argComparer);
        /// <summary>
        /// Both BinarySearch forms report success with a one-byte bool and return a position
        /// through argIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool BinarySearch([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem, out int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool BinarySearch([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argItem, out int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeComparerCallback.IPCBDM_InterfaceComparerCallback argComparer);
        void TrimExcess();
    } // interface PCBDataModel.Interfaces.SafeGenericList.IPCBDM_SafeGenericListAdapter
} // namespace PCBDataModel.Interfaces.SafeGenericList

namespace PCBDataModel.Interfaces.SafeLayerToBoolean
{
    /// <summary>
    /// Each flag is stored and read per TV7_Layer key. Keys returns the layers as an IPCB_LayerSet,
    /// and LayerIterator supplies an iterator over layers.
    /// </summary>
    [ComVisible(true), Guid("0AEADB07-04B1-48E4-B912-FEA345C1D698"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeLayerToBoolean
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Data([In] Basic.TV7_Layer argLayer);
        void SetProperty_Data([In] Basic.TV7_Layer argLayer, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// A string with no MarshalAs on a COM interface method defaults to BSTR. It therefore
        /// crosses the boundary the same way as the explicitly BSTR strings of
        /// IPCBDM_SafeStringList.
        /// </summary>
        string GetProperty_AsString();
        void SetProperty_AsString([In] string argValue);
        void Clear();
        int Count();
        /// <summary>
        /// CopyTo takes a destination map and an IPCB_LayerSet, so the caller chooses which layers
        /// the call covers.
        /// </summary>
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeLayerToBoolean.IPCBDM_SafeLayerToBoolean argDest, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator LayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet Keys();
    } // interface PCBDataModel.Interfaces.SafeLayerToBoolean.IPCBDM_SafeLayerToBoolean
} // namespace PCBDataModel.Interfaces.SafeLayerToBoolean

namespace PCBDataModel.Interfaces.SafeLayerToCoord
{
    /// <summary>
    /// This interface has the same shape as the layer-to-boolean map, with plain 32-bit integer
    /// values instead of bools. It also has no string form.
    /// </summary>
    [ComVisible(true), Guid("D31E26E2-DA7C-4F8D-9DD6-6CADCF00681C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeLayerToCoord
    {
        int GetProperty_Data([In] Basic.TV7_Layer argLayer);
        void SetProperty_Data([In] Basic.TV7_Layer argLayer, int argValue);
        void Clear();
        int Count();
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeLayerToCoord.IPCBDM_SafeLayerToCoord argDest, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        /// <summary>
        /// ReplicateTo has exactly the same parameter list as CopyTo, and the two differ only in
        /// their vtable slot.
        /// </summary>
        void ReplicateTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeLayerToCoord.IPCBDM_SafeLayerToCoord argDest, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator LayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet Keys();
    } // interface PCBDataModel.Interfaces.SafeLayerToCoord.IPCBDM_SafeLayerToCoord
} // namespace PCBDataModel.Interfaces.SafeLayerToCoord

namespace PCBDataModel.Interfaces.SafeLayerToObject
{
    /// <summary>
    /// Values here are typed as object but marshalled with UnmanagedType.Interface. They therefore
    /// travel as IUnknown pointers rather than the default VARIANT, so only COM objects, or null,
    /// can be stored.
    /// </summary>
    [ComVisible(true), Guid("FA199BB5-ACB2-4A74-B1C6-7CEEF9BC1CA0"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeLayerToObject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetProperty_Data([In] Basic.TV7_Layer argLayer);
        void SetProperty_Data([In] Basic.TV7_Layer argLayer, [In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        void Clear();
        int Count();
        void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeLayerToObject.IPCBDM_SafeLayerToObject argDest, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        /// <summary>
        /// Like the integer map, this interface offers both CopyTo and ReplicateTo, each taking a
        /// destination and a layer set.
        /// </summary>
        void ReplicateTo([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SafeLayerToObject.IPCBDM_SafeLayerToObject argDest, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerIterator LayerIterator();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet Keys();
    } // interface PCBDataModel.Interfaces.SafeLayerToObject.IPCBDM_SafeLayerToObject
} // namespace PCBDataModel.Interfaces.SafeLayerToObject

namespace PCBDataModel.Interfaces.SafeStringList
{
    /// <summary>
    /// Both strings are marshalled explicitly as BSTR. The marshaller converts a returned BSTR to a
    /// managed string and frees the native copy.
    /// </summary>
    [ComVisible(true), Guid("A805F18D-45DE-492D-A135-CB277B133194"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SafeStringList
    {
        /// <summary>
        /// Clear returns an integer here, unlike the void Clear methods of the layer maps.
        /// </summary>
        int Clear();
        int Count();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetItem(int argIndex);
        void SetItem(int argIndex, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
    } // interface PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList
} // namespace PCBDataModel.Interfaces.SafeStringList

namespace PCBDataModel.Interfaces.SignalLayerPolygon
{
    /// <summary>
    /// This interface also derives from IPCBDM_Object and so declares UID again in its own first
    /// slot. ArcApproximation follows as an integer get/set pair.
    /// </summary>
    [ComVisible(true), Guid("2D8CE0CA-AB63-46C8-A622-F8C098D05C5E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_SignalLayerPolygon : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        System.IntPtr UID();
        int GetProperty_ArcApproximation();
        void SetProperty_ArcApproximation([In] int argValue);
    } // interface PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon
} // namespace PCBDataModel.Interfaces.SignalLayerPolygon

namespace PCBDataModel.Interfaces.SplitLines
{
    /// <summary>
    /// Coordinates are plain integers read and written through separate X and Y pairs. Assign takes
    /// another anchor point through this same interface.
    /// </summary>
    [ComVisible(true), Guid("8230C946-D9F4-4C4C-BCE6-E60D1D4E43E9"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBDM_AnchorPoint : PCBDataModel.Interfaces.GenericObject.IPCBDM_Object
    {
        System.IntPtr UID();
        int GetProperty_X();
        void SetProperty_X([In] int argValue);
        int GetProperty_Y();
        void SetProperty_Y([In] int argValue);
        void Assign([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.SplitLines.IPCBDM_AnchorPoint argSource);
    } // interface PCBDataModel.Interfaces.SplitLines.IPCBDM_AnchorPoint
} // namespace PCBDataModel.Interfaces.SplitLines
