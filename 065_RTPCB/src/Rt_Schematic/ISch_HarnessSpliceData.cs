/*
 * Declares the COM contract for harness splice data: a connectivity store that also behaves as a
 * schematic container, reached through an IUnknown-based vtable under the GUID below. The
 * container members inherited from the bases are repeated first because .NET builds the vtable
 * only from this interface's own declarations. The splice-specific members follow: designator,
 * wire connectivity and style. Every member is bound by slot position, so inserting or reordering
 * entries changes which native method each call reaches.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_Schematic
{
    // -----------------------------
    // ISch_HarnessSpliceData
    // -----------------------------
    [ComVisible(true)]
    [Guid("D1B54B97-EB39-493A-BC3F-E46A20F1FDBA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_HarnessSpliceData : ISch_ConnectivityStorage, ISch_BasicContainer
    {
        /// <summary>
        /// The native method that runs is fixed by slot position, so this sequence has to match the
        /// native object exactly.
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
        /// new gives this inherited member its own slot at this point of the vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_UniqueId();

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// ref lets the callee update the caller's iterator variable as it releases it.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        new void DeleteAll();
        new void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// I1 makes the result a one-byte boolean instead of a four-byte BOOL.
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
        /// Unlike the shield data contract, which only reads the designator, this one can also set
        /// it, and the value crosses as a BSTR.
        /// </summary>
        void SetState_Designator([MarshalAs(UnmanagedType.BStr), In] string argDesignator);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designator();

        /// <summary>
        /// Connected wires are read one index at a time, with the count getter as the only bound
        /// this interface exposes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);

        int GetState_ConnectedWiresUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();

        /// <summary>
        /// The inline wire is a single identifier, not indexed, with its own boolean check next to
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedInlineWireUniqueId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyInlineWire();

        /// <summary>
        /// The style pair fills the last two slots, so new members go after it.
        /// </summary>
        void SetState_Style(THarnessSpliceStyle argStyle);

        THarnessSpliceStyle GetState_Style();
    }
}
