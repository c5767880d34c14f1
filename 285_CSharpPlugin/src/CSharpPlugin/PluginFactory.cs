using System;
using DXP;
using Melnotro.SDK;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public Object InvokePluginFactory(IClient a)
        {
            // This module name is the one the host uses to find the plugin's commands.
            return new PluginServerModule(a, "MgcVariantMigrator");
        }
    }

    /// <summary>
    /// AutoDispatch lets the host reach this COM-visible module through late binding.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient argClient, string argModuleName) :
      base(argClient, argModuleName)
        {
        }

        protected override void InitializeCommands()
        {
            // The command name has to match the name used by the host's menu or process call. Both
            // the execute callback and the state callback are registered.
            CommandLauncher.RegisterCommand("ImportMgcVariants", Command_ImportMgcVariants,
              GetState_ImportMgcVariants);
        }

        /// <summary>
        /// Returning null means this plugin provides no document kinds.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        private void GetState_ImportMgcVariants(
      IServerDocumentView argContext, ref string argParameters,
      ref bool argEnabled, ref bool argChecked,
      ref bool argVisible, ref string argCaption,
      ref string argImageFile)
        {
            new Commands().GetState_ImportMgcVariants( argContext, ref argParameters, ref argEnabled, ref argChecked,ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_ImportMgcVariants(
      IServerDocumentView argView, ref string argParameters)
        {
            new Commands().Command_ImportMgcVariants(argView, ref argParameters);
        }
    }
}
