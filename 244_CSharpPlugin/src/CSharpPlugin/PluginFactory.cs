/*
 * Lets the host create the plugin and run its two commands. The host calls InvokePluginFactory,
 * which builds a PluginServerModule. That constructor wraps the module in an ADServerModuleDist
 * and registers the wrapper in the COM running object table under a fixed GUID, so another process
 * can reach the module. Each registered command copies its StringBuilder arguments into strings,
 * forwards them to a new Commands instance, and copies the caption and image file back.
 * NewDocumentInstance revokes that registration using the cookie saved by the constructor.
 */
using CSharpPlugin;
using DXP;
using Microsoft.Win32;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Versioning;
using System.Text;
using QuabeNex;

namespace CSharpPlugin
{
    /// <summary>
    /// ClassInterfaceType.None keeps COM from generating a class interface, so COM callers see only
    /// the members of the interfaces this class implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        /// <summary>
        /// The client is handed to the module's base constructor together with a fixed module name.
        /// </summary>
        public object InvokePluginFactory(IClient a)
        {
            return new PluginServerModule(a, "QuabeNex");
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        /// <summary>
        /// The COM-visible wrapper that holds a reference back to this module for as long as the
        /// module lives.
        /// </summary>
        private ADServerModuleDist FServer;
        /// <summary>
        /// The token returned by RegisterActiveObject, which RevokeActiveObject needs later; it
        /// stays 0 if registration throws.
        /// </summary>
        private int dwCookie;
        public PluginServerModule(IClient argClient, string argModuleName) : base(argClient, argModuleName)
        {
            try
            {
                FServer = new ADServerModuleDist();
                // The back-reference is set before registration, so anyone who fetches the wrapper
                // from the running object table gets a non-null module.
                FServer.SetADServer(this);

                // This GUID must match the Guid attribute on ADServerModuleDist, because it is the
                // class ID the wrapper is registered under; flags 0 means a strong registration.
                Guid id = new Guid("3025C520-6C4E-4D69-AB2E-C518F7E89672");
                SafeNativeMethods.RegisterActiveObject(FServer, ref id, 0, out dwCookie);
            }
            catch (Exception e)
            {
                // Failure is only reported; the module is still constructed, just without a
                // running-object registration.
                Utils.ShowInfo("RegisterActiveObject - " + e.Message, "");
            }
        }

        /// <summary>
        /// Each command name is paired with an execute callback and a state callback.
        /// </summary>
        protected override void InitializeCommands()
        {
            this.CommandLauncher.RegisterCommand("OpenPollExPCB", new CommandProc(this.Command_OpenPollExPCB), new GetStateProc(this.GetState_OpenPollExPCB));
            this.CommandLauncher.RegisterCommand("ExportPollExPCB", new CommandProc(this.Command_ExportPollExPCB), new GetStateProc(this.GetState_ExportPollExPCB));
        }

        /// <summary>
        /// No document is created here and null is returned; the call is used only to revoke the
        /// registration made in the constructor.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            SafeNativeMethods.RevokeActiveObject(dwCookie, null);
            return null;
        }

        /// <summary>
        /// The strings exist because Commands takes ref string. Only the caption and image file are
        /// copied back, so any change Commands makes to the parameters is dropped.
        /// </summary>
        void GetState_OpenPollExPCB(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            Commands commands = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            commands.GetState_OpenPollExPCB(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// A fresh Commands is created on every call, so nothing carries over between calls except
        /// Commands' static field.
        /// </summary>
        void Command_OpenPollExPCB(IServerDocumentView argView, StringBuilder argParameters)
        {
            Commands commands = new Commands();
            string parameters = argParameters.ToString();
            commands.Command_OpenPollExPCB(argView, ref parameters);
        }

        void GetState_ExportPollExPCB(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled,
                                       ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
            Commands commands = new Commands();
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            commands.GetState_ExportPollExPCB(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        /// <summary>
        /// The parameters are copied into a string in one direction only; whatever Commands writes
        /// back to them is not returned to the host.
        /// </summary>
        void Command_ExportPollExPCB(IServerDocumentView argView, StringBuilder argParameters)
        {
            Commands commands = new Commands();
            string parameters = argParameters.ToString();
            commands.Command_ExportPollExPCB(argView, ref parameters);
        }
    }

}
