/*
 * Declares a COM interface for union operations that an unmanaged host implements. Managed code
 * finds it by its GUID and calls it through an IUnknown-based vtable, so every call crosses the
 * interop boundary and no logic lives here. Because the interface is IUnknown-only, each method's
 * position in the declaration is its vtable slot, and the order must match the host's layout
 * exactly.
 */
using RT_RefHandle_Digital;
using rt_basic;
using System;
using System.Runtime.InteropServices;


namespace RT_PCB
{
    /// <summary>
    /// The GUID is the identity the host's QueryInterface recognises, so changing it, or reordering
    /// members, breaks binding with the unmanaged implementation.
    /// </summary>
    [ComVisible(true)]
    [Guid("8FFBBF46-B3BE-49D1-9FB8-F05FAA33D0CE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardUnionManager
    {
        void AddPrimitiveToUnion(
        int argUnionIndex,
        [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        int FindUnusedUnionIndex();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionObject GetSmartUnionByIndex([In] int argUnionIndex);
        int GetUnusedUnionIndexForSmartUnion([In] TSmartUnionObjectType argUnionID);
        /// <summary>
        /// Bool parameters are marshaled as one-byte values instead of the default four-byte form,
        /// so true crosses as a single byte. Every other bool parameter or return in this interface
        /// that is marked I1 follows the same rule.
        /// </summary>
        int CreateUnionForObjects([In, MarshalAs(UnmanagedType.Interface)] IInterfaceList argPrimList, TSmartUnionObjectType argUnionType, [MarshalAs(UnmanagedType.I1)] bool argCreateName);
        void DirectAddPrimitiveToUnion(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void DirectAddPrimitiveToUnion2(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, TSmartUnionObjectType argUnionType);
        int GetState_UnionCount();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Union GetState_Unions(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Union GetState_UnionsByUnionIndex(int argUnionIndex);
        [return: MarshalAs(UnmanagedType.I1)] bool IsSimpleUnion(int argUnionIndex);
        void DefineNameForUnion(int argUnionIndex, [In] string argName);
        void SetUnionFeatureBooleanValue(int argUnionIndex, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetUnionFeatureIntegerValue(int argUnionIndex, TUnionFeatures argFeature, int argValue);
        void SetUnionFeatureStringValue(int argUnionIndex, TUnionFeatures argFeature, [In] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionObject CreateSmartUnion(TSmartUnionObjectType argSmartUnionObjectType);
        void RemoveSmartUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionObject argSmartUnion);
        void UpdateUnionType(int argUnionIndex, TUnionTypeID argUnionTypeId, [MarshalAs(UnmanagedType.I1)] bool argRecreateName);
    }
}
