/*
 * Describes one pad/via template. It carries ids, name, description and flags, a link count for
 * the primitives that use it, a hash, hole tolerances, and transfer to and from a parameter list.
 * Strings marked BStr are allocated by the marshaler for the callee, and returned ones are copied
 * into managed strings and freed. Each member maps to one slot in the order written.
 */
using System;
using System.Runtime.InteropServices;
namespace RT_PCB
{
    /// <summary>
    /// Member order follows IPCB_PadTemplate (IPCB_PadTemplate.cs), which lists the slots of this interface in turn;
    /// the native side binds by slot, so keep the order and add new members only at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PadViaTemplate
    {
        TObjectId GetState_ObjectID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateID();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionID();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink GetState_ExternalLink();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateDescription();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Internal();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RemoveUnused();

        /// <summary>
        /// The link count is read here and changed only through IncreasePrimLinkCounter and
        /// DecreasePrimLinkCounter at the end of the interface. There is no setter for it.
        /// </summary>
        int GetState_PrimLinkCount();

        void SetState_LibraryID([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        void SetState_TemplateID([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        void SetState_RevisionID([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        void SetState_TemplateName([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        void SetState_TemplateDescription([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        void SetState_Internal([MarshalAs(UnmanagedType.I1)] bool argValue );

        void SetState_RemoveUnused([MarshalAs(UnmanagedType.I1)] bool argValue );

        /// <summary>
        /// Returns a native-sized address with no reference counting. Holding the value does not
        /// keep the template alive.
        /// </summary>
        nint I_ObjectAddress();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PadViaTemplateLink CreateTemplateLink();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFullTemplateID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasLocalChanges([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive );

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsBackdrill();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive CreatePrimitive();

        /// <summary>
        /// Copies into an existing template that the caller supplies, with TCopyMode selecting the
        /// kind of copy.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplate argDest, TCopyMode argCopyMode );

        /// <summary>
        /// Export and import take the same three arguments: an IParameterList from RT_ParameterList
        /// rather than IPCB_ParameterList, the display units, and a name prefix.
        /// </summary>
        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, TUnit argDisplayUnits, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix );

        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, TUnit argDisplayUnits, [In][MarshalAs(UnmanagedType.BStr)] string argPrefix );

        /// <summary>
        /// The hash has a version string, a getter, a setter and UpdateHash. UpdateHash returns
        /// nothing, so read GetState_Hash afterwards to see any new value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHashVersion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Hash();

        void SetState_Hash([In][MarshalAs(UnmanagedType.BStr)] string argValue );

        /// <summary>
        /// The tolerances are ints. The [In] on the setters only restates the default direction for
        /// a value parameter.
        /// </summary>
        int GetState_HoleNegativeTolerance();

        void SetState_HoleNegativeTolerance([In] int argValue );

        int GetState_HolePositiveTolerance();

        void SetState_HolePositiveTolerance([In] int argValue );

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DynamicName();

        void SetState_DynamicName([In][MarshalAs(UnmanagedType.I1)] bool argValue );

        void UpdateHash();

        void IncreasePrimLinkCounter();

        void DecreasePrimLinkCounter();
    }
}
