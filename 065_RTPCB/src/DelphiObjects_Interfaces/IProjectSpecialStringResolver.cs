using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Resolves the special strings of a project (and of one of its documents) to their values.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectSpecialStringResolver
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryToResolve([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] out string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryToResolveDocumentRelated([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argDocumentFileName, [MarshalAs(UnmanagedType.BStr)] out string argValue);
    }
}
