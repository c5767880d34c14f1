using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// Dialog that chooses a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IChooseProjectDialog
    {
        // Lets the user choose a project (the category first in focus); false when cancelled.
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run([In, MarshalAs(UnmanagedType.BStr)] string argFocusedCategory,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentPath,
            [MarshalAs(UnmanagedType.BStr)] out string argVCSProjectFileName,
            [MarshalAs(UnmanagedType.BStr)] out string argManagedProjectGUID,
            [MarshalAs(UnmanagedType.BStr)] out string argDocumentKind);
    }
}
