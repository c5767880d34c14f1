/*
 * Declares the IUnknown-based COM contract for a store of union names keyed by integer ID. It
 * covers wrapper bookkeeping, the whole store as an IDynUnionRecArray, add, remove and restore by
 * ID, lookups in both directions, name generation per TUnionTypeID, and typed feature values per
 * ID. Strings cross as BSTR and Booleans as one byte. The declared member order fixes the native
 * vtable layout, so members must not be reordered.
 */
#region ***Namespaces***
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using TypeWrapperInterfaces;
using RT_PCB;
using DynUnionRecArray_intf;
using BaseImplementation_intf;
using StdTypesEnumerator_intf;
#endregion //***Namespaces***

// This class provides a way to access individual unions by providing an ID. If the union type is set to Standard, and the ID has no corresponding union name, the DM will attempt to generate one.

namespace PCB.UnionManager_intf
{
    /// <summary>
    /// The Guid is the interface ID that native callers query for, so changing it breaks every
    /// compiled native client.
    /// </summary>
    [Guid("7b9f8983-2ed2-5d1a-927b-1255ace0fc59")]
    [ComVisible(true)]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUnionNamesImplementation : IBaseImplementation
    {
        /// <summary>
        /// Declared first, these five wrapper members take the opening slots of this interface's
        /// vtable, and the native wrapper travels as a pointer-sized integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] Object argValue);
        void DoDispose([MarshalAs(UnmanagedType.I1)] Boolean argDestroyNativeWrapper);
        // STATE
        [return: MarshalAs(UnmanagedType.Interface)]
        IDynUnionRecArray GetAsArray();

        // OTHER
        void AddOrSetUnion(int argID, [MarshalAs(UnmanagedType.BStr), In] String argName, TUnionTypeID argUnionType, [MarshalAs(UnmanagedType.I1)] Boolean argAllowNameDuplicates);
        void RemoveUnionByID(int argID);
        /// <summary>
        /// The one-byte result tells whether a union with that name was found; check it before
        /// reading argID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FindUnionIDByName([MarshalAs(UnmanagedType.BStr), In] String argName, out int argID);
        /// <summary>
        /// This is the reverse of the lookup above. The out BSTR is allocated on the native side,
        /// and the interop marshaller frees it after turning it into a String.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean FindUnionNameByID(int argID, [MarshalAs(UnmanagedType.BStr)] out String argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOrGenerateName(int argID, TUnionTypeID argUnionTypeID);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetOrGenerateCustomName(int argID, TUnionTypeID argUnionTypeID, [MarshalAs(UnmanagedType.BStr),In] String argName);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean IsNameExists([MarshalAs(UnmanagedType.BStr), In] String argName);
        int Count();
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean RestoreIfWasRemoved(int argID);
        /// <summary>
        /// argRecreateName, marshalled as one byte, lets a type change also ask for a new name for
        /// the same ID.
        /// </summary>
        void UpdateUnionType(int argID, TUnionTypeID argUnionTypeId, [MarshalAs(UnmanagedType.I1)] Boolean argRecreateName);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetUnionName(int argID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IWideStringEnumerator GetEnumerator();

        // INTERNAL OTHER
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean ParseName(TUnionTypeID argUnionTypeID, [MarshalAs(UnmanagedType.BStr), In] String argName, out int argIndex);
        /// <summary>
        /// Mirrors ParseName. ParseName maps a type and a name to an index through its out
        /// parameter, and this maps a type and an index back to a name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GenerateNameByIndex(TUnionTypeID argUnionType, int argIndex);

        // Feature methods
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetFeatureBooleanValue(int argID, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.I1)] out Boolean argValue);
        /// <summary>
        /// Feature accessors come in Boolean, string and integer pairs keyed by ID and
        /// TUnionFeatures. Each getter's one-byte result is separate from its out value, so test
        /// the result before using that value.
        /// </summary>
        void SetFeatureBooleanValue(int argID, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.I1), In] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetFeatureStringValue(int argID, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.BStr)] out String argValue);
        void SetFeatureStringValue(int argID, TUnionFeatures argFeature, [MarshalAs(UnmanagedType.BStr), In] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        Boolean GetFeatureIntegerValue(int argID, TUnionFeatures argFeature, out int argValue);
        void SetFeatureIntegerValue(int argID, TUnionFeatures argFeature, [In] int argValue);
    };
}
