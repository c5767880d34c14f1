using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The portal connection of the client.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDXPPortal
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string UserName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool LoggedIn();
        [return: MarshalAs(UnmanagedType.BStr)]
        string PortalSessionHandle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetContentVaultServiceUrl();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPRT_GlobalServiceUrl([In, MarshalAs(UnmanagedType.BStr)] string argServiceName);
        /// <summary>Signs in to the portal; argSilent: without asking the user.</summary>
        void Login([MarshalAs(UnmanagedType.I1)] bool argSilent);
        /// <summary>Signs in to the portal with a caption and sign-in options (the SI analyzer's trial licence request).</summary>
        void Login([MarshalAs(UnmanagedType.I1)] bool argSilent, [In, MarshalAs(UnmanagedType.BStr)] string argCaption, TLoginOptionSet argOptions);
        [return: MarshalAs(UnmanagedType.BStr)]
        string Password();

        [return: MarshalAs(UnmanagedType.BStr)]
        string FullName();
    }
}
