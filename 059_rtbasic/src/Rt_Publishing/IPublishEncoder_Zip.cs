/*
 * Adds password access to the publishing encoder interface while keeping the base encoder's slot
 * layout in front.
 */
using rt_impl;
using rt_basic; 
using RT_ClientServerInterface;
using System;
using System.Runtime.InteropServices; // Required for ComVisible, Guid

namespace Rt_Publishing
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("7899F019-D00A-4DA8-A56D-A01088BA76BC")]
    public interface IPublishEncoder_Zip : IPublishEncoder
    {
        /// <summary>
        /// The inherited members are declared again with new because COM interop builds this
        /// interface's table only from its own declarations. They must stay first and in the base
        /// order so that GetPassword and SetPassword take the slots after them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetEncoderName();
        new void SetEncoderName([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetEncoderTypeName();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPublishResult Encode([In, MarshalAs(UnmanagedType.BStr)] string argSourceDirectory, [In, MarshalAs(UnmanagedType.BStr)] string argRelativePath, [MarshalAs(UnmanagedType.BStr)] ref string argOutputDirectory);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string ExportToParameters(int argi);
        new void ImportFromParameters(int argi, [MarshalAs(UnmanagedType.BStr)] string argParameters);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPassword();
        void SetPassword([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
