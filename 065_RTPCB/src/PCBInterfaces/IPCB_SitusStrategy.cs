/*
 * Declares the COM contract through which a named routing strategy is read and edited: paired
 * getters and setters for its name, description, pass text, via bias and orthogonal preference,
 * plus ValidatePasses and copying the whole state to or from a parameter object. Callers change
 * fields one by one through the setters.
 */
using RT_PCB;

namespace PCBInterfaces
{
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The interface is IUnknown-based, so callers reach each method by its vtable slot in
    /// declaration order, and the Guid names the interface. Moving, adding or removing a method
    /// shifts every later slot.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("8A5DA32E-7321-49BA-A9A1-FE45573BB0DB")]
    public interface IPCB_SitusStrategy
    {
        
        string GetState_Name();

        
        void SetState_Name([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        
        string GetState_Description();

        
        void SetState_Description([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        
        string GetState_Passes();

        
        void SetState_Passes([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);

        
        int GetState_ViaBias();

        
        void SetState_ViaBias([In()] int argValue);

        
        /// <summary>
        /// I1 marshals the bool as one byte rather than the four-byte Win32 BOOL, so the native
        /// side must use a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PreferOrthogonal();

        
        void SetState_PreferOrthogonal([In()] [MarshalAs(UnmanagedType.I1)] bool argValue);

        
        void ValidatePasses();

        
        /// <summary>
        /// The parameter object crosses as a bare COM interface pointer typed object, so this
        /// signature enforces no particular parameter type.
        /// </summary>
        void Import_FromParameters([In()] [MarshalAs(UnmanagedType.Interface)] object argParams);

        
        void Export_ToParameters([In()] [MarshalAs(UnmanagedType.Interface)] object argParams);
    }
}
