/*
 * Declares a publishing target and its folder tree as two COM interfaces. A destination gives its
 * type ID, ID and name. It can check or edit its connection and saves its settings to a parameter
 * string. It also hands out its root folder, folders by relative path, its encoder list and its
 * presentation. PublishData_Interactive takes a source directory plus a default path and a default
 * message, and it returns a one-byte bool.
 */
using rt_impl;
using rt_basic;
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices;
using rt_app;
using Rt_EDMS;
using VFSTypes;

namespace Rt_Publishing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("09C32B4F-822A-469D-970E-94CC19F6CD92")]
    public interface IPublishingDestination
    {
        /// <summary>
        /// The address comes back as a plain IntPtr, with no marshalling or reference counting
        /// applied to it.
        /// </summary>
        IntPtr GetObjectAddress();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDestinationTypeID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDestinationID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        void Close();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishResult CheckConnection();
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditConnection();

        /// <summary>
        /// ExportToParameters pairs with ImportFromParameters. The WithoutAuth variant has only an
        /// export side in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParameters();
        void ImportFromParameters([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToParametersWithoutAuth();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishingDestinationFolder GetRootFolder();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishingDestinationFolder GetFolder([MarshalAs(UnmanagedType.BStr)] string argRelativePath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IEncodersList GetEncoders();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPresentation GetPresentation();
        void SetPresentation([MarshalAs(UnmanagedType.Interface)] IPresentation argValue);
        /// <summary>
        /// Every argument is an input-only BSTR, so nothing is returned through the parameters. The
        /// single byte returned is the only result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PublishData_Interactive([In, MarshalAs(UnmanagedType.BStr)] string argSourceDirectory, [In, MarshalAs(UnmanagedType.BStr)] string argDescription, [In, MarshalAs(UnmanagedType.BStr)] string argDefaultRelativePath, [In, MarshalAs(UnmanagedType.BStr)] string argDefaultMessage);
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("61A4EE77-E4D0-4E03-84A8-092FCA659F6B")]
    public interface IPublishingDestinationFolder
    {
        /// <summary>
        /// Files are exposed only as names, by index next to GetFileCount. Subfolders are reached
        /// by index next to GetFolderCount, or by name through GetFolderByName.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetFileName(int argi);
        int GetFileCount();
        [return: MarshalAs(UnmanagedType.Interface)] 
        IPublishingDestinationFolder GetFolder(int argi); 
        [return: MarshalAs(UnmanagedType.Interface)]
        IPublishingDestinationFolder GetFolderByName([MarshalAs(UnmanagedType.BStr)] string argName);
        int GetFolderCount();
        void Clear();
    }
}
