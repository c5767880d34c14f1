using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>A folder of local snippets on disk: its name and path, its snippets and subfolders.</summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILocalSnippetFolder
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPath();
        int GetSnippetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILocalSnippet GetSnippet(int argIndex);
        int GetSubFolderCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILocalSnippetFolder GetSubFolder(int argIndex);
    }
}
