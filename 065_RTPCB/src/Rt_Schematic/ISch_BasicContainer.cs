/*
 * Declares the base COM interface for schematic objects held in native code. It covers identity
 * and text, the owning container and document, adding and removing child objects, iteration,
 * defaults, user import, copying and parameter lookup. Every shape interface in this set repeats
 * these members first, in this same order, so this list fixes the leading vtable slots for all of
 * them. A change here has to be made identically in each of those interfaces.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using RT_Workspace;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Schematic object that can own other schematic objects: identity, owner document, child objects and their iterators.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_BasicContainer
    {
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        TObjectId GetState_ObjectId();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueId();

        /// <summary>
        /// Children are passed as ISch_BasicContainer interface pointers, so any object type in
        /// this family is accepted by the add and remove calls.
        /// </summary>
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        /// <summary>
        /// The iterator is passed by reference, so the native side may overwrite the caller's
        /// variable. Call this with the same variable that received the result of
        /// SchIterator_Create.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        /// <summary>
        /// The result is returned as a single byte (I1), not as a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        /// <summary>
        /// The copy is returned typed as the base container. A cast to the concrete shape interface
        /// is needed to reach that shape's own members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        /// <summary>
        /// The name is sent as a BSTR with [In] only. The result is an interface pointer that the
        /// caller should check for null before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();
    }
}
