using System.Runtime.InteropServices;

namespace SimModel.Infrastructure;

/// <summary>
/// The simulation support library's export that reads a model file's text (System\SimSupport.dll, the
/// same export the revision previews, 305, bind by name). Without the native library (under Mono)
/// the call throws DllNotFoundException.
/// </summary>
public static class SimSupportImports
{
    [DllImport(@"System\SimSupport.dll", CharSet = CharSet.Unicode, EntryPoint = "GetModelFileText")]
    private static extern void GetModelFileTextImport([MarshalAs(UnmanagedType.BStr)] string fileName,
        [MarshalAs(UnmanagedType.BStr)] out string modelFileText);

    public static string GetModelFileText(string fileName)
    {
        GetModelFileTextImport(fileName, out var modelFileText);
        return modelFileText;
    }
}
