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
    }
}
