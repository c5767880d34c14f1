/*
 * Declares the COM contract for a connectivity storage object, an IUnknown-based native container.
 * Its members are limited to the basic container and parameter calls, with no graphical state. As
 * with the other schematic interfaces, calls dispatch by vtable position, so the members must keep
 * this exact order.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;

namespace Rt_Schematic
{
    /// <summary>
    /// Deriving from ISch_BasicContainer in C# does not place that interface's members in this
    /// vtable. That is why each one is listed again below, starting at the first slot after
    /// IUnknown.
    /// </summary>
    [ComVisible(true),
     Guid("5477E7EE-19D9-47B9-947B-D13C15C7DFF8"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_ConnectivityStorage : ISch_BasicContainer
    {
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        TObjectId GetState_ObjectId();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer GetState_SchBasicContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Document GetState_OwnerSchDocument();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();
        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();
        /// <summary>
        /// The iterator variable is passed by reference so the native side can overwrite it. The
        /// marshaller then copies the result back into the caller's variable.
        /// </summary>
        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);
        void DeleteAll();
        void FreeAllContainedObjects();
        void SetState_Default(TUnitSystem argUnit);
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
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);
        /// <summary>
        /// ExportToParameters and GetState_SchParameterByName exchange strings as BSTRs. An [In]
        /// BStr argument is allocated for the call and released by the marshaller when the call
        /// returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WiringDiagramOriginUniqueId();
    }
}
