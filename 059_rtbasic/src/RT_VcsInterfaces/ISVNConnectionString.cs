/*
 * Declares a COM interface holding nine text fields that describe a repository connection, each
 * with a GetState_ reader and a SetState_ writer exchanged as BSTRs. The fields cover user name,
 * password, access method, network server and port, file repository location, subdirectory,
 * working copy path and a URL form. Reads and writes are separate calls per field, so nothing
 * groups several fields into one update.
 */
using System.Runtime.InteropServices;


namespace RT_VcsInterfaces
{
    [ComVisible (true)]
    [Guid("F76BC33D-BE46-4456-98C1-7DF007C6A06E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISVNConnectionString 
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UserName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Password();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Method();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_NetworkRepository_Server();
        /// <summary>
        /// The port travels as a string rather than a number. Callers must format and parse it
        /// themselves, and the marshaling does not reject an empty or non-numeric value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_NetworkRepository_Port();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FileRepository_Location();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SubDirectoryInRepository();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_WorkingCopyFullPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AsURL();
        /// <summary>
        /// Each setter's string is turned into a BSTR for the duration of the call only, and a null
        /// string arrives natively as a null BSTR.
        /// </summary>
        void SetState_UserName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Password([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Method([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_NetworkRepository_Server([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_NetworkRepository_Port([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_FileRepository_Location([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SubDirectoryInRepository([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_WorkingCopyFullPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_AsURL([MarshalAs(UnmanagedType.BStr)] string argValue);
    }

}
