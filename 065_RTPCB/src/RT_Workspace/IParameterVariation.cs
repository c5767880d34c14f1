/*
 * Declares the COM interface for one parameter variation. It exposes the varied value and
 * parameter name, their pending new forms and setters, a calculated value, and a used or not-used
 * state that is set by two calls and read back as a one-byte bool.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A parameter value a component variation sets in place of the component's own.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IParameterVariation
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_VariedValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NewVariedValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_NewParameterName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_ParameterName();
        void DM_SetVariedValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void DM_SetParameterName([MarshalAs(UnmanagedType.BStr)] string argValue);
            /// <summary>
            /// Both the component and the component variation go in as COM interface pointers and
            /// the result comes back as a BSTR. DM_VariedValue takes neither, so this is the member
            /// whose answer is given in that context.
            /// </summary>
            [return: MarshalAs(UnmanagedType.BStr)]
        string DM_CalculatedValue([MarshalAs(UnmanagedType.Interface)] IComponent argComponent, [MarshalAs(UnmanagedType.Interface)] IComponentVariation argComponentVariation);
        void DM_SetState_Used();
        void DM_SetState_NotUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DM_Used();
    }
}
