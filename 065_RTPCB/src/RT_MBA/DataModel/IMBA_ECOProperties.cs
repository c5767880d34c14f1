using System.Runtime.InteropServices;

namespace RT_MBA.DataModel;

/// <summary>
/// The ECO identity of an object: its designator and the unique id of the source object it came from.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IMBA_ECOProperties {
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetSourceUniqueID();

    void SetDesignator([MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetSourceUniqueID([MarshalAs(UnmanagedType.BStr)] string argValue);
}
