/*
 * Hands out option stores over COM. It gives readers and writers keyed by server name, a reader
 * with a subkey, readers for a registry path or an INI file, a writer for an INI file, and global
 * readers and writers per server. It also carries messages: a listener registers an
 * IOptionsMessageCallbackRecv under a listener id and message code, and SendMessageToListener
 * takes a sender id, that same id and code pair, and a parameter string. As an IUnknown interface,
 * its vtable follows declaration order, so members must not be reordered or inserted.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// Hands out option readers and writers for a server, the registry or an INI file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IOptionsManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsReader GetOptionsReader([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        /// <summary>
        /// The overload with a subkey has its own vtable slot right after the one-argument form, so
        /// COM callers see the two as distinct methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsReader GetOptionsReader([In, MarshalAs(UnmanagedType.BStr)] string argServerName, [In, MarshalAs(UnmanagedType.BStr)] string argSubKey);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsWriter GetOptionsWriter([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsReader GetOptionsReader_FromRegistry([In, MarshalAs(UnmanagedType.BStr)] string argRegistryPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsReader GetOptionsReader_FromIniFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsWriter GetOptionsWriter_ForIniFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsReader GetGlobalOptionsReader([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IOptionsWriter GetGlobalOptionsWriter([In, MarshalAs(UnmanagedType.BStr)] string argServerName);
        void RegisterMessageListenerIntf(int argListenerId, int argMessageCode, [MarshalAs(UnmanagedType.Interface)] IOptionsMessageCallbackRecv argListener);
        void UnregisterMessageListener(int argListenerId, int argMessageCode);
        void SendMessageToListener(int argSenderId, int argListenerId, int argMessageCode, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
