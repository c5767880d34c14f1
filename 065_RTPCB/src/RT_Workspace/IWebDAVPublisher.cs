/*
 * Declares a COM interface for publishing files over WebDAV. Configure passes a URL, username and
 * password as BSTRs. The other calls check those settings, log in, confirm overwrites, upload a
 * file, and return an index URL and the last error message. Every success flag is a single byte.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("33625789-0181-44D4-9FBA-60A6814EC17F")]
    public interface IWebDAVPublisher
    {
        void Configure([MarshalAs(UnmanagedType.BStr)] string argUrl, [MarshalAs(UnmanagedType.BStr)] string argUsername, [MarshalAs(UnmanagedType.BStr)] string argPasswd);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConnectionParamsOK();
        [return: MarshalAs(UnmanagedType.I1)]
        bool UploadFile([MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Login();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConfirmOverwrite([MarshalAs(UnmanagedType.BStr)] string argFileNames);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIndexURL();
        /// <summary>
        /// The boolean results carry no reason, so a caller would read the detail behind a false
        /// result here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLastErrorMessage();
    }
}
