/*
 * Declares the COM contract for a component's model implementation. It covers model identity and
 * type, description, the map string, a current flag and a list of data file links, on top of the
 * shared container members. Calls go through the native vtable: 26 container entries in slots 3 to
 * 28, then the implementation members in slots 29 to 49. Data file links are added from three
 * strings, counted, read back by index and cleared as a whole; this interface has no call that
 * removes a single link.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace Rt_Schematic
{
    /// <summary>
    /// Model implementation of a schematic component (footprint, simulation or signal-integrity model) with its pin map and data file links.
    /// With an IUnknown-based interface, COM does not take the members of the listed base interfaces
    /// into the vtable, so the inherited members are declared again here, in native order.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISch_Implementation : ISch_BasicContainer
    {
        /// <summary>
        /// System.String is the same type as string. With In and BStr the value is sent as a
        /// freshly allocated BSTR, and nothing is copied back.
        /// </summary>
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

        void AddSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void AddAndPositionSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        void RemoveSchObject([MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Iterator SchIterator_Create();

        void SchIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref ISch_Iterator argIterator);

        void DeleteAll();

        void FreeAllContainedObjects();

        void SetState_Default(TUnitSystem argUnit);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_BasicContainer Replicate();

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argContainer);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String ExportToParameters();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_Parameter GetState_SchParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_WiringDiagramOriginUniqueId();

        /// <summary>
        /// This is slot 29, the first implementation member. The three strings travel as BSTRs in
        /// the order entity name, location, file kind. All three share one type, so swapped
        /// arguments compile without complaint.
        /// </summary>
        void AddDataFileLink([MarshalAs(UnmanagedType.BStr)] string argEntityName, [MarshalAs(UnmanagedType.BStr)] string argLocation, [MarshalAs(UnmanagedType.BStr)] string argFileKind);

        void ClearAllDatafileLinks();

        /// <summary>
        /// Count and GetState_SchDatafileLink work together. The index goes across as a plain
        /// 32-bit int with no check on the managed side, so any range rule rests with the
        /// implementing object.
        /// </summary>
        int GetState_DatafileLinkCount();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsCurrent();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_MapAsString();

        /// <summary>
        /// The three GUID getters in slots 35, 37 and 39 have no setters in this interface. From
        /// the managed side those identifiers are read-only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelItemGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelRevisionGUID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelType();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ModelVaultGUID();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_ModelDatafileLink GetState_SchDatafileLink(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseComponentLibrary();

        /// <summary>
        /// Setters fill slots 42 to 49 and do not follow the getters' order. SetState_DatabaseModel
        /// and SetState_IntegratedModel have no matching getter here.
        /// </summary>
        void SetState_DatabaseModel([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Description([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_IntegratedModel([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IsCurrent([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_MapAsString([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ModelName([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ModelType([MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// This is the last entry, in slot 49. Like the other flags here, it passes its bool as a
        /// single byte.
        /// </summary>
        void SetState_UseComponentLibrary([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
