/*
 * Declares a getter-only COM view of one file's revision state: its path as a BSTR, a status set,
 * and base, local and remote IVcsRevisionInfo pointers.
 */
using System.Runtime.InteropServices;


namespace RT_VcsInterfaces
{
    [ComVisible (true)]
    [Guid("1CCF92A8-5FFF-4ADE-8AE1-F4F86375A5DC")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILastRevisionsInfo 
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFilePath();
        TVCSStatusSet GetVCSStatus();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisionInfo GetBaseRevision();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisionInfo GetLocalRevision();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisionInfo GetRemoteRevision();
    }

}
