/*
 * Declares three things: the factory interface the plugin entry class implements, P/Invoke
 * bindings for registering and revoking COM running objects, and an IDispatch-visible class that
 * only stores and returns an IServerModule. Once that class is in the running object table, a
 * late-bound client can fetch it and call GetADServer to reach the plugin's server module.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Windows.Forms;
using CSharpPlugin;
using DXP;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Versioning;

namespace CSharpPlugin
{
    public interface IPluginFactory
    {
        object InvokePluginFactory(IClient a);
    }

    [global::System.Security.SuppressUnmanagedCodeSecurity]
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// punk is marshalled as IUnknown; pdwRegister receives the token that RevokeActiveObject
        /// needs, and the return value is an HRESULT.
        /// </summary>
        [DllImport("oleaut32.dll")]
        public static extern int RegisterActiveObject(
            [MarshalAs(UnmanagedType.IUnknown)] object punk,
            ref Guid rclsid,
            uint dwFlags,
            out int pdwRegister);

        [DllImport("oleaut32.dll")]
        public static extern int RevokeActiveObject(int dwRegister, object pvReserved);
    }
}

namespace QuabeNex
{
    /// <summary>
    /// This GUID must stay identical to the one passed to RegisterActiveObject in the
    /// PluginServerModule constructor.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("QuabeNex.ADServerModuleDist")]
    [Guid("3025C520-6C4E-4D69-AB2E-C518F7E89672")]
    public class ADServerModuleDist : IADServerModuleDist
    {
        private IServerModule ADServer;
        public IServerModule GetADServer()
        {
            return this.ADServer;
        }
        public void SetADServer(IServerModule server)
        {
            this.ADServer = server;
        }
    }

    /// <summary>
    /// An IDispatch-only interface, so its two methods can be called late-bound from outside the
    /// process.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("6358242D-1895-4564-8067-D8D8EBBC724C")]
    public interface IADServerModuleDist
    {
        IServerModule GetADServer();
        void SetADServer(IServerModule server);
    }
}
