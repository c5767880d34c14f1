/*
 * Declares a mutable parameter list keyed by name, with typed getters and setters for string,
 * bool, int and double values, plus Contains, Remove and Clear. Every typed call takes the name as
 * its key, and booleans cross as single bytes.
 */
using System.Runtime.InteropServices;

namespace RT_BOM2
{
    /// <summary>
    /// A list of name=value parameters as the BOM engine hands it to the host.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBomParameterList
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IBomParameterListEnumerator GetEnumerator();
        int GetCount();
        /// <summary>
        /// Lets a caller test for a name before calling a typed getter. What the getters return for
        /// an absent name is left to the implementer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([MarshalAs(UnmanagedType.BStr)] string name);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetStrValue([MarshalAs(UnmanagedType.BStr)] string name);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetBoolValue([MarshalAs(UnmanagedType.BStr)] string name);
        int GetIntValue([MarshalAs(UnmanagedType.BStr)] string name);
        double GetFloatValue([MarshalAs(UnmanagedType.BStr)] string name);
        void SetStrValue([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value);
        void SetBoolValue([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.I1)] bool value);
        void SetIntValue([MarshalAs(UnmanagedType.BStr)] string name, int value);
        void SetFloatValue([MarshalAs(UnmanagedType.BStr)] string name, double value);
        /// <summary>
        /// Clear and Remove are the only ways to drop entries; Remove reports through a one-byte
        /// boolean.
        /// </summary>
        void Clear();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Remove([MarshalAs(UnmanagedType.BStr)] string name);
    }
}
