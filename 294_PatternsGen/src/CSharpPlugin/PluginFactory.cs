/*
 * Exposes the plugin to its COM host. The factory wraps the client it is given in a server module
 * named PatternsGen, and that module registers a single command, GeneratePatterns. The command
 * forwards the view and the parameter text to Commands.
 */
using System.Runtime.InteropServices;
using PatternsGen;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public object InvokePluginFactory(RT_ClientServerInterface.IClient a) => new PatternsGenServerModule(a, "PatternsGen");
    }

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PatternsGenServerModule : DXP.ServerModule
    {
        public PatternsGenServerModule(RT_ClientServerInterface.IClient argClient, string argModuleName) : base(argClient, argModuleName) { }

        protected override void InitializeCommands()
        {
            // The string registered here is the name the host uses to invoke
            // CommandGeneratePatterns; no extra command data is attached.
            this.CommandLauncher.RegisterCommand("GeneratePatterns", new DXP.CommandProc(this.CommandGeneratePatterns), null);
        }

        /// <summary>
        /// Returns null, so the module never creates documents of its own.
        /// </summary>
        protected override RT_ClientServerInterface.IServerDocument NewDocumentInstance(string kind, string fileName) => null;

        void CommandGeneratePatterns(RT_ClientServerInterface.IServerDocumentView argView, System.Text.StringBuilder argParameters)
        {
            new Commands().CommandGeneratePatterns(argView, argParameters.ToString());
        }
    }
}
