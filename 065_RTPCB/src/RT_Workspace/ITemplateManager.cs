using System;
using System.Runtime.InteropServices;
using RT_CommonInterfaces;

namespace RT_Workspace
{
    /// <summary>
    /// The workspace's template manager: the templates of a kind from a source (ITemplateInfo
    /// items), read again from the source when forced.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITemplateManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IInterfaces GetTemplateList(TTemplateSource argSource, TTemplateKind argKind, [MarshalAs(UnmanagedType.I1)] bool argForceRefresh);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateInfo GetServerTemplate([MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        ITemplateInfo CreateServerTemplate(TTemplateKind argKind, [MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argItemGUID, [MarshalAs(UnmanagedType.BStr)] string argItemRevisionGUID, [MarshalAs(UnmanagedType.BStr)] string argItemRevisionHRID);
    }
}
