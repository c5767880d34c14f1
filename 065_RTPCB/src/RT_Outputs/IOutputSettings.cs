using System.Runtime.InteropServices;

namespace RT_Outputs;

/// <summary>
/// Settings of an outputer that are stored in an output job as a parameter string, and can be
/// reset to their defaults. Derived settings interfaces repeat these three slots first.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IOutputSettings
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();

    void ImportFromParameters([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    void ResetToDefault();
}
