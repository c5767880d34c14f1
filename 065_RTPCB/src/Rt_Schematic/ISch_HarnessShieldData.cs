/*
 * Declares the COM contract, fixed by the GUID below and called through an IUnknown-based vtable,
 * for harness shield data that both stores connectivity and acts as a schematic container. .NET
 * builds this vtable only from the members declared here, in declaration order, so the inherited
 * members are listed again. Adding, removing or reordering any entry shifts every later slot and
 * breaks native callers built against the old layout. Strings cross as BSTR, booleans as one byte,
 * and object references as COM interface pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    // -----------------------------
    // ISch_HarnessShieldData
    // -----------------------------
    [ComVisible(true)]
    [Guid("A1A82968-1150-4108-850E-1D02FE839513")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessShieldData : ISch_ConnectivityStorage, ISch_BasicContainer
    {
        /// <summary>
        /// The native method that runs is chosen by this member's slot position, not its name, so
        /// renaming is harmless but moving it is not.
        /// </summary>
        void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argValue);
        TObjectId GetState_ObjectId();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        /// <summary>
        /// The new modifier hides the same-signature member inherited from a base interface, giving
        /// it a slot at this position in this vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_UniqueId();

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// The iterator is passed by ref, so the callee can overwrite the caller's variable when it
        /// releases the iterator.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        new void DeleteAll();
        new void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// I1 marshals the result as a single byte, not the default four-byte Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// Wires are read by index, and the count getter below is the only size information this
        /// interface exposes, so callers loop up to that count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);

        int GetState_ConnectedWiresUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designator();
    }
}
