/*
 * Declares the COM contract for the data side of a schematic object. It covers one-byte flags for
 * accessibility, skipping on load or save, and block membership, plus two kinds of owner,
 * save-order indexes and unique ids. It also covers replication, field copying, and a handle that
 * can be created and destroyed. Members are bound by slot position, so new ones belong after the
 * last.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_SchDataModel
{
    /// <summary>
    /// Data side of a schematic object: its kind, owner and owning container, unique ids, save indexes, load/save flags and handle.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchDataObject
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsAccessible();

        void SetIsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIgnoreOnLoad();

        void SetIgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIgnoreOnSave();

        void SetIgnoreOnSave([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSchematicBlockObject();

        void SetIsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TObjectId is returned by value with no MarshalAs attribute, so it crosses in its default
        /// interop form.
        /// </summary>
        Rt_Schematic.TObjectId GetObjectID();

        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ISch_BasicContainer GetOwner();

        /// <summary>
        /// SetOwner takes an Rt_Schematic container, while SetOwnerContainer below takes another
        /// ISchDataObject. The two owners are set through separate calls.
        /// </summary>
        void SetOwner([MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_BasicContainer argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject GetOwnerContainer();

        void SetOwnerContainer([MarshalAs(UnmanagedType.Interface)] ISchDataObject argObj);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetInContainer();

        void SetInContainer([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This member is a one-byte flag, not an index. The int save indexes are the two getter
        /// and setter pairs that follow.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOwnerIndexForSaveAdditionalList();

        void SetOwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetOwnerIndexForSave();

        void SetOwnerIndexForSave(int argValue);

        int GetIndexInSheetForSave();

        void SetIndexInSheetForSave(int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueId();

        void SetUniqueId([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetUniqueIdInReuseBlock();

        void SetUniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject Replicate();

        /// <summary>
        /// Takes an ISchDataObjectList pointer, which ties this interface to the list contract
        /// declared alongside it.
        /// </summary>
        void UpdateOwner([MarshalAs(UnmanagedType.Interface)] ISchDataObjectList argList);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGlobalObject();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();
        /// <summary>
        /// From here on fewer MarshalAs attributes appear. The interface returns use the default
        /// interface-pointer form, and the unit enum crosses as its underlying integer.
        /// </summary>
        Rt_Schematic.ISch_BasicContainer GetOwnerContainerOwner();
        void SetDefault(Rt_Schematic.TUnitSystem argUnit);
        void CopyFieldsTo(ISchDataObject argDataObject);
            [return: MarshalAs(UnmanagedType.BStr)]
        string GetHandle();
        /// <summary>The owner of the document that holds this object (null outside a document).</summary>
        Rt_Schematic.ISch_BasicContainer GetDocumentOwner();
    }
}
