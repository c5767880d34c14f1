using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// An FTP connection the FTP upload publisher logs in with, moves between remote folders and puts files through.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IFTPConnection
    {
        void Connect();
        void Disconnect();
        void ChangeDir([MarshalAs(UnmanagedType.BStr)] string argDirName);
        void MakeDir([MarshalAs(UnmanagedType.BStr)] string argDirName);
        void Allocate(int argSize);
        void Put([MarshalAs(UnmanagedType.BStr)] string argSourceFile, [MarshalAs(UnmanagedType.BStr)] string argDestFile, [MarshalAs(UnmanagedType.I1)] bool argAppend);
        void List([MarshalAs(UnmanagedType.Interface)] RT_CommonInterfaces.IStrings argList, [MarshalAs(UnmanagedType.BStr)] string argSpecifier, [MarshalAs(UnmanagedType.I1)] bool argDetails);
    }
}
