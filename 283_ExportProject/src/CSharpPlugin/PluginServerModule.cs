/*
 * Exposes the plugin's commands to the host. InitializeCommands binds command names to handler
 * methods, and each handler logs a debug line and then forwards to a new Commands object. The
 * StringBuilder-based handlers first copy the parameter text into a string because Commands takes
 * it by ref, so changes made there never flow back into the StringBuilder. This module creates no
 * documents: NewDocumentInstance returns null for any kind.
 */
using ExportProject.Utils;

using EDP;
using DXP;
using PCB;
using CSharpPlugin;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient clientIntf, string serverName)
            : base(clientIntf, serverName)
        {
        }

        /// <summary>
        /// Takes the parameter string by ref and passes that same reference on, so the folder path
        /// from the output job host reaches Commands directly.
        /// </summary>
        internal void Command_ExportProject(IServerDocumentView argView, ref string argParameters)
        {
            Logger.Debug("PluginServerModule.ExportProject()");
            new Commands().Command_ExportProject(argView, ref argParameters);
        }

        internal void Command_ARKExportProject(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            string parameters = argParameters.ToString();
            Logger.Debug("PluginServerModule.ARKExportProject()");
            new Commands().Command_ARKExportProject(argView, ref parameters);
        }

        internal void Command_GenerateSystemBOM(IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            string parameters = argParameters.ToString();
            Logger.Debug("PluginServerModule.GenerateSystemBOM()");
            new Commands().Command_GenerateSystemBOM(argView, ref parameters);
        }


        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        protected override void InitializeCommands()
        {
            CommandLauncher launcher = (CommandLauncher)CommandLauncher;


            launcher.RegisterCommand("ARKExport", new CommandProc(Command_ARKExportProject), null);
            launcher.RegisterCommand("GenerateSystemBOM", new CommandProc(Command_GenerateSystemBOM), null);
        }
    }
}
