/*
 * Exposes the host's string list to managed code over COM, with each string passed as a BSTR.
 */
using System.Runtime.InteropServices;

namespace StringListContainer_intf
{
    /// <summary>
    /// The host's list of strings (the member classes of an object class cluster).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IStringListContainerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The I1 return makes the marshaller read a single byte as the boolean, not a four-byte
        /// Win32 BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool Exists([MarshalAs(UnmanagedType.BStr)] string argValue);
        void InitAfterCreation();
        void Clear();
        void Add([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)] string At(int argIndex);
        void AtPut(int argIndex, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void Delete(int argIndex);
        int GetProperty_Count();
    }
}
