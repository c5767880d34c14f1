/*
 * Declares the COM face of a component library document: its file name, component set, current
 * selection and editor mode, plus a modified flag, saving and refresh. The Create... methods
 * return parameter, model, part-choice and component-definition objects as interface pointers.
 * Booleans cross as one-byte I1 values and strings as BSTRs.
 */
using System;
using System.Runtime.InteropServices;

namespace Rt_ComponentLibrary
{
    /// <summary>
    /// A component library (CmpLib) document: its component set and selection, creating its data objects, refreshing, marking modified and saving.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComponentLibraryDocument
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentSet GetComponentSet();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentDefinitionList GetSelectedComponents();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsSingleEditorMode();
        void SetModified([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// DoFileSave takes the format by name as a BSTR and reports its outcome as a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoFileSave([MarshalAs(UnmanagedType.BStr)] string argFileFormat);
        /// <summary>
        /// argMessage is a BSTR passed by reference, so Refresh can read it and also hand back a
        /// replaced message in the same variable.
        /// </summary>
        void Refresh([MarshalAs(UnmanagedType.BStr)] ref string argMessage);
        [return: MarshalAs(UnmanagedType.Interface)]
        IParameter CreateParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredModel CreateRequiredModel();
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelLink CreateModelLink();
        [return: MarshalAs(UnmanagedType.Interface)]
        IModelChoice CreateModelChoice();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPartChoiceData CreatePartChoiceData();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredPartChoice CreateRequiredPartChoice();
        [return: MarshalAs(UnmanagedType.Interface)]
        IRequiredParameter CreateRequiredParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        IComponentDefinition CreateComponentDefinition();
    }
}
