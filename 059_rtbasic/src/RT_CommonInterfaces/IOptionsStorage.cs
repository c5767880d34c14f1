using System;
using System.Runtime.InteropServices;

namespace RT_CommonInterfaces
{
    /// <summary>
    /// Storage of named options, by section and name.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsStorage
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExternalParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argDefault);
        void AddExternalParameter([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void DeleteExternalParameter([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>Sets the value of a parameter of the section (adds it when missing).</summary>
        void ModifyExternalParameter([In, MarshalAs(UnmanagedType.BStr)] string argSection, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void BeginUpdate();
        void EndUpdate();
    }
}
