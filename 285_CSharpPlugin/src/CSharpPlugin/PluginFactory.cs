/*
 * Creates the server module for a client and registers one command, "ImportMgcVariants", with a
 * run handler and a state handler. Both handlers copy the host's StringBuilder arguments into
 * strings and call a fresh Commands instance, and the state handler copies caption and image file
 * back.
 */
using System;
using DXP;
using Melnotro.SDK;
using System.Runtime.InteropServices;
using System.Text;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {
        public Object InvokePluginFactory(IClient a)
        {
            // The module name is fixed here, and every call returns a new module.
            return new PluginServerModule(a, "MgcVariantMigrator");
        }
    }

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient argClient, string argModuleName) :
      base(argClient, argModuleName)
        {
        }

        protected override void InitializeCommands()
        {
            CommandLauncher.RegisterCommand("ImportMgcVariants", Command_ImportMgcVariants,
              GetState_ImportMgcVariants);
        }

        /// <summary>
        /// Returns null for every kind and file name, so the module opens no documents of its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        private void GetState_ImportMgcVariants(
      IServerDocumentView argContext, StringBuilder argParameters,
      ref bool argEnabled, ref bool argChecked,
      ref bool argVisible, StringBuilder argCaption,
      StringBuilder argImageFile)
        {
            string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
            // The parameter string is passed by ref but not copied back, so only caption and image
            // file return to the host.
            new Commands().GetState_ImportMgcVariants( argContext, ref parameters, ref argEnabled, ref argChecked,ref argVisible, ref caption, ref imageFile);
            argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
        }

        private void Command_ImportMgcVariants(
      IServerDocumentView argView, StringBuilder argParameters)
        {
            string parameters = argParameters.ToString();
            // A new Commands instance per run means its Workspace property starts unset each time.
            new Commands().Command_ImportMgcVariants(argView, ref parameters);
        }
    }
}
