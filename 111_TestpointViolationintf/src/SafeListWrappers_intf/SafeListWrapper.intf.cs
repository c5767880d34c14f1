/*
 * Declares four COM-visible list interfaces, one for each element type, that expose the same list
 * operations over paired pin data, polygon segments, shape edges and pointer-sized values. Each
 * one derives from the generic wrapper and enumerable interfaces but redeclares their members with
 * new, because an IUnknown-based COM interface builds its vtable from its own declarations, in
 * order. Code on both sides of the interop boundary must agree on that order. So each interface
 * keeps the same member sequence, and only the element type and the marshaling attributes change.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using PinPairsDefs;
using SafeListWrapper_intf;

namespace SafeListWrappers_intf
{
    /// <summary>
    /// The Guid identifies this interface to COM. Changing the Guid, or reordering or removing any
    /// member below, shifts the vtable that existing callers were built against.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("DA2F9B1F-3B03-4A8C-AEF6-4F62643FDBFB")]
    public interface ISafeListWrapperPairedPinData : ISafeGenericListWrapper<TPairedPinData>, ISafeGenericListWrapperEnumerable<TPairedPinData>
    {
        /// <summary>
        /// Returns the enumerator as a COM interface pointer whose type is specific to this element
        /// kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISafeGenericListWrapperEnumerator_TPairedPinData GetEnumerator();
        new int GetCapacity();
        new int GetCount();
        new TPairedPinData GetItem(int argIndex);
        new void SetCapacity(int argValue);
        /// <summary>
        /// This declaration takes a vtable slot of its own, so every later method stays at its
        /// expected position even though the name marks it as not for calling.
        /// </summary>
        new void DoNotUse_SetCount_4();
        new void SetItem(int argIndex, [In] TPairedPinData argValue);
        new int Add(TPairedPinData argItem);
        /// <summary>
        /// Takes another list of this same interface type, so only a list with the same element
        /// type can be appended.
        /// </summary>
        void AddRange([In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperPairedPinData argSourceList);
        new void Clear();
        new int Remove([In] TPairedPinData argItem);
        new void Delete(int argIndex);
        new TPairedPinData Extract([In] TPairedPinData argValue);
        new void Exchange(int argIndex1, int argIndex2);
        new void Move(int argCurrentIndex, int argNewIndex);
        new TPairedPinData First();
        new TPairedPinData Last();
        /// <summary>
        /// Marshals the result as a single byte instead of the four-byte default for bool, and the
        /// implementing side must use the same size.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Contains([In] TPairedPinData argItem);
        new int IndexOf([In] TPairedPinData argItem);
        new int LastIndexOf([In] TPairedPinData argItem);
        new void Insert(int argIndex, [In] TPairedPinData argItem);
        /// <summary>
        /// Like AddRange, this accepts only a list of this same interface type, inserted starting
        /// at argIndex.
        /// </summary>
        void InsertRange(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperPairedPinData argCollection);
        new void Reverse();
        new void Sort();
        new void TrimExcess();
    }

    /// <summary>
    /// Has the same member layout as the paired-pin list, but over TPolySegment values, with its
    /// own Guid and enumerator type.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0B5C130F-40AB-4391-893B-3679263768D5")]
    public interface ISafeListWrapperPolySegment : ISafeGenericListWrapper<TPolySegment>, ISafeGenericListWrapperEnumerable<TPolySegment>
    {
        /// <summary>
        /// The enumerator type is specific to TPolySegment, so it cannot be swapped with the
        /// enumerator of another list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISafeGenericListWrapperEnumerator_TPolySegment GetEnumerator();
        new int GetCapacity();
        new int GetCount();
        new TPolySegment GetItem(int argIndex);
        new void SetCapacity(int argValue);
        new void DoNotUse_SetCount_4();
        new void SetItem(int argIndex, [In] TPolySegment argValue);
        new int Add(TPolySegment argItem);
        void AddRange([In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperPolySegment argSourceList);
        new void Clear();
        new int Remove([In] TPolySegment argItem);
        new void Delete(int argIndex);
        new TPolySegment Extract([In] TPolySegment argValue);
        new void Exchange(int argIndex1, int argIndex2);
        new void Move(int argCurrentIndex, int argNewIndex);
        new TPolySegment First();
        new TPolySegment Last();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Contains([In] TPolySegment argItem);
        new int IndexOf([In] TPolySegment argItem);
        new int LastIndexOf([In] TPolySegment argItem);
        new void Insert(int argIndex, [In] TPolySegment argItem);
        void InsertRange(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperPolySegment argCollection);
        new void Reverse();
        new void Sort();
        new void TrimExcess();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("118C2EBE-123C-4ECB-B2C5-249FCE5954AF")]
    public interface ISafeListWrapperShapeEdge : ISafeGenericListWrapper<IPCB_ShapeEdge>, ISafeGenericListWrapperEnumerable<IPCB_ShapeEdge>
    {
        /// <summary>
        /// Shape edges are interface references, so every item parameter and result in this
        /// interface is marshaled as an interface pointer, unlike the value elements of the two
        /// lists above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISafeGenericListWrapperEnumerator_IPCB_ShapeEdge GetEnumerator();
        new int GetCapacity();
        new int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ShapeEdge GetItem(int argIndex);
        new void SetCapacity(int argValue);
        new void DoNotUse_SetCount_4();
        new void SetItem(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);
        new int Add([MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        void AddRange([In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperShapeEdge argSourceList);
        new void Clear();
        new int Remove([In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        new void Delete(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ShapeEdge Extract([In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argValue);
        new void Exchange(int argIndex1, int argIndex2);
        new void Move(int argCurrentIndex, int argNewIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ShapeEdge First();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_ShapeEdge Last();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Contains([In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        new int IndexOf([In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        new int LastIndexOf([In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        new void Insert(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_ShapeEdge argItem);
        void InsertRange(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperShapeEdge argCollection);
        new void Reverse();
        new void Sort();
        new void TrimExcess();
    }

    /// <summary>
    /// The elements are IntPtr, so items cross the boundary as raw pointer-sized values and
    /// whatever they point to is not marshaled. The enumerator, however, is typed as
    /// TSplitLineAddInfo.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2688A719-9ECF-4295-B2E5-D31086BB482F")]
    public interface ISafeListWrapperSplitLineAddInfo : ISafeGenericListWrapper<IntPtr>, ISafeGenericListWrapperEnumerable<IntPtr>
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        new ISafeGenericListWrapperEnumerator_TSplitLineAddInfo GetEnumerator();
        new int GetCapacity();
        new int GetCount();
        new IntPtr GetItem(int argIndex);
        new void SetCapacity(int argValue);
        new void DoNotUse_SetCount_4();
        new void SetItem(int argIndex, [In] IntPtr argValue);
        /// <summary>
        /// Add, Remove, Contains and the index lookups all take the raw pointer value itself.
        /// </summary>
        new int Add(IntPtr argItem);
        void AddRange([In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperSplitLineAddInfo argSourceList);
        new void Clear();
        new int Remove([In] IntPtr argItem);
        new void Delete(int argIndex);
        new IntPtr Extract([In] IntPtr argValue);
        new void Exchange(int argIndex1, int argIndex2);
        new void Move(int argCurrentIndex, int argNewIndex);
        new IntPtr First();
        new IntPtr Last();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Contains([In] IntPtr argItem);
        new int IndexOf([In] IntPtr argItem);
        new int LastIndexOf([In] IntPtr argItem);
        new void Insert(int argIndex, [In] IntPtr argItem);
        void InsertRange(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] ISafeListWrapperSplitLineAddInfo argCollection);
        new void Reverse();
        new void Sort();
        new void TrimExcess();
    }
}
