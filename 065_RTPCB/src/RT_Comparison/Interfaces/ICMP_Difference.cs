using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// The ICMP_Difference interface represents a single property difference between 2 objects.
    /// This is a base class for object property differences. An object difference might have one or
    /// more property differences. For example, a Component might have a property difference
    /// for its Location (x and y coordinates).
    /// </summary>
    [ComVisible(true),
    Guid("83159DF5-CC3C-4395-950C-EF266281C7F1"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_Difference
    {
        /// <summary>
        /// This id is 32-bit, while the object ids elsewhere are 64-bit.
        /// </summary>
        uint GetId();
        [return: MarshalAs(UnmanagedType.BStr)]string GetName();
        void SetName([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        /// <summary>
        /// Display text is kept separately from Name and set on its own.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]string GetDisplayText();
        void SetDisplayText([In, MarshalAs(UnmanagedType.BStr)]string argValue);

        void CopyFrom([In, MarshalAs(UnmanagedType.Interface)]ICMP_Difference argSourceDifference);

        /// <summary>
        /// Unlike the pointer tags on board objects, this tag is a COM interface reference, so it
        /// keeps the object it holds alive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]object GetTag();
        void SetTag([In, MarshalAs(UnmanagedType.Interface)]object argTag);
    }
}
