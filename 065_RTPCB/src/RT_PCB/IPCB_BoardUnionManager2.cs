/*
 * Extends the base union-manager COM interface with calls for creating, removing and renaming
 * unions, listing them, enumerating relations and setting a relation between two IDs. .NET does
 * not include a base COM interface's methods in a derived IUnknown interface's vtable. For that
 * reason every base member is redeclared here with new, in the same order, ahead of the added
 * members.
 */
using RT_RefHandle_Digital;
using rt_basic;
using System;
using System.Runtime.InteropServices;


namespace RT_PCB
{
    /// <summary>
    /// A separate GUID lets the host hand out this extended interface independently of the base one
    /// through QueryInterface.
    /// </summary>
    [ComVisible(true)]
    [Guid("6FA19039-C74F-47CF-AEFA-ED62812EA4A7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_BoardUnionManager2 : IPCB_BoardUnionManager
    {
        /// <summary>
        /// Redeclarations must keep the exact base order. Inserting, dropping or reordering one
        /// shifts every later slot and makes calls land on the wrong unmanaged method.
        /// </summary>
        new void AddPrimitiveToUnion(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        new int FindUnusedUnionIndex();
        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_SmartUnionObject GetSmartUnionByIndex([In] int argUnionIndex);
        new int GetUnusedUnionIndexForSmartUnion([In] TSmartUnionObjectType argUnionID);
        new int CreateUnionForObjects([In, MarshalAs(UnmanagedType.Interface)] IInterfaceList argPrimList, TSmartUnionObjectType argUnionType, [MarshalAs(UnmanagedType.I1)] bool argCreateName);
        new void DirectAddPrimitiveToUnion(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        new void DirectAddPrimitiveToUnion2(int argUnionIndex, [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, TSmartUnionObjectType argUnionType);
        new int GetState_UnionCount();
        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_Union GetState_Unions(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_Union GetState_UnionsByUnionIndex(int argUnionIndex);
        [return: MarshalAs(UnmanagedType.I1)] new bool IsSimpleUnion(int argUnionIndex);
        new void DefineNameForUnion(int argUnionIndex, [In] string argName);
        new void SetUnionFeatureBooleanValue(int argUnionIndex, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.I1)] bool argValue);
        new void SetUnionFeatureIntegerValue(int argUnionIndex, TUnionFeatures argFeature, int argValue);
        new void SetUnionFeatureStringValue(int argUnionIndex, TUnionFeatures argFeature, [In] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_SmartUnionObject CreateSmartUnion(TSmartUnionObjectType argSmartUnionObjectType);
        new void RemoveSmartUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SmartUnionObject argSmartUnion);
        new void UpdateUnionType(int argUnionIndex, TUnionTypeID argUnionTypeId, [MarshalAs(UnmanagedType.I1)] bool argRecreateName);
        /// <summary>
        /// Members from here on occupy slots past the base layout, so new members can only be
        /// appended at the end. Strings here are explicitly marshaled as BSTR.
        /// </summary>
        void CreateEmptyUnion(TSmartUnionObjectType argUnionType, int argUnionIndex, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        void RemoveUnion(int argUnionIndex);
        void RenameUnion(int argUnionIndex, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_UnionList GetAllUnions();
        [return: MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IInterfaces GetAllObjectsInUnion(int argUnionIndex);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_RelationEnumerator GetRelationsEnumerator();
        /// <summary>
        /// Neither method is marked PreserveSig, so a failing HRESULT from the host surfaces as a
        /// managed COM exception rather than a returned status.
        /// </summary>
        void SetRelation(int argParentID, int argChildID);
    }
}
