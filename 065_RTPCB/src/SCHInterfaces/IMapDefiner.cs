using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// One pin mapping of an implementation: an interface designator and the implementation designators.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMapDefiner
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designator_Interface();
        void SetState_Designator_Interface([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designators_Implementation_AsString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTrivial();
    }
}
