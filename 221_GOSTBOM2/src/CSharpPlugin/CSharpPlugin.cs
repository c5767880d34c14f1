/*
 * Connects the GOSTBOM2 plugin to Melnotro: the host calls the factory, which builds a server
 * module bound to the host client, and the module registers ten named commands, each with a run
 * handler and a state handler. Every handler creates a fresh Commands object and forwards its
 * arguments to the method of the same name; the ref parameters carry enablement, check mark,
 * visibility, caption and image values back to the host. ExportToGostBom is a separate entry
 * point: it turns a comma-separated list from the configuration into reports written to a folder
 * and returns their output list, showing and rethrowing any error.
 */
using Melnotro.SDK.Interfaces;
using DesignatorDeviceWindow;
using DXP;
using GOSTBOM2.Config;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace CSharpPlugin
{
    /// <summary>
    /// Entry class that Melnotro calls to create the server module.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class PluginFactory : IPluginFactory
    {

        //Эта функция вызывается извне
        public object InvokePluginFactory(IClient a)
        {
            // Each call builds a new module bound to the given client; the factory keeps no
            // reference to it.
            return new PluginServerModule(a);
        }
    }

    /// <summary>
    /// Holds no state beyond what the base module keeps, so every command goes through a Commands
    /// instance.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        /// <summary>
        /// The name "GOSTBOM2" is handed to the base module together with the client.
        /// </summary>
        public PluginServerModule(IClient argClient) : base(argClient, "GOSTBOM2") { }

        /// <summary>
        /// Only the MelnotroReports constructor and its OutputFiles property are used, so the
        /// reports are produced inside one of those, and whatever OutputFiles holds, null included,
        /// is returned unchanged.
        /// </summary>
        public IEnumerable<string>? ExportToGostBom(Configuration configuration, string outputFolder)
        {
            try
            {
                // TestParam is split on commas with no trimming: the default "0,1,2" gives "0",
                // "1" and "2", "0, 1" gives "0" and " 1", an empty string gives one empty entry,
                // and a null TestParam throws inside this try.
                var reports = new MelnotroReports(configuration.TestParam.Split(','), outputFolder);

                return reports.OutputFiles;
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown to the user before
                // rethrowing, so the error is visible whatever the caller does with the exception.
                System.Windows.Forms.MessageBox.Show(ex.ToString(), 
                    "GOST BOM Error", 
                    MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);

                // The rethrown exception is a plain Exception whose message is the original's full
                // text; the original type and inner exception are not carried over, so callers can
                // only read the message.
                throw new Exception(ex.ToString());
            }
        }

        /// <summary>
        /// These registrations are the only link between command names and handlers here, so adding
        /// a command needs a registration line plus its run and state handlers.
        /// </summary>
        protected override void InitializeCommands()
        {
            // Each command name is tied to a run handler and a state handler; Melnotro calls them by
            // these names.
            CommandLauncher.RegisterCommand("Documentation", new CommandProc(Command_Documentation), new GetStateProc(GetState_Documentation));
            CommandLauncher.RegisterCommand("Complectation", new CommandProc(Command_Complectation), new GetStateProc(GetState_Complectation));
            CommandLauncher.RegisterCommand("Materials", new CommandProc(Command_Materials), new GetStateProc(GetState_Materials));
            CommandLauncher.RegisterCommand("ListOfPurchased", new CommandProc(Command_ListOfPurchased), new GetStateProc(GetState_ListOfPurchased));
            CommandLauncher.RegisterCommand("ListOfElements", new CommandProc(Command_ListOfElements), new GetStateProc(GetState_ListOfElements));
            CommandLauncher.RegisterCommand("Specification", new CommandProc(Command_Specification), new GetStateProc(GetState_Specification));
            CommandLauncher.RegisterCommand("ProjectProperties", new CommandProc(Command_ProjectProperties), new GetStateProc(GetState_ProjectProperties));
            CommandLauncher.RegisterCommand("CopyTemplates", new CommandProc(Command_CopyTemplates), new GetStateProc(GetState_CopyTemplates));
            CommandLauncher.RegisterCommand("GOSTBOMSettings", new CommandProc(Command_GOSTBOMSettings), new GetStateProc(GetState_GOSTBOMSettings));
            CommandLauncher.RegisterCommand("RegisterDesignator", new CommandProc(Command_RegisterDesignator), new GetStateProc(GetState_RegisterDesignator));
        }

        /// <summary>
        /// Each state handler below follows this pattern: a new Commands object per call, with
        /// every ref value passed straight through so that what Commands sets is what the host
        /// reads back.
        /// </summary>
        private void GetState_RegisterDesignator(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_RegisterDesignator(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        /// <summary>
        /// Each run handler also creates its own Commands, so nothing is shared between the state
        /// query and the run of the same command through this module; argParameters may be changed
        /// by Commands and goes back to the host.
        /// </summary>
        private void Command_RegisterDesignator(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_RegisterDesignator(argView, ref argParameters);
        }

        private void GetState_GOSTBOMSettings(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_GOSTBOMSettings(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_GOSTBOMSettings(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_GOSTBOMSettings(argView, ref argParameters);
        }

        /// <summary>
        /// Returns null for any kind and file name, so this module creates no documents of its own.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }

        private void GetState_Documentation(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_Documentation(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_Documentation(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_Documentation(argView, ref argParameters);
        }

        private void GetState_Complectation(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_Complectation(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_Complectation(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_Complectation(argView, ref argParameters);
        }

        private void GetState_Materials(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_Materials(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_Materials(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_Materials(argView, ref argParameters);
        }

        private void GetState_ListOfPurchased(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_ListOfPurchased(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_ListOfPurchased(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_ListOfPurchased(argView, ref argParameters);
        }

        private void GetState_ListOfElements(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_ListOfElements(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_ListOfElements(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_ListOfElements(argView, ref argParameters);
        }

        private void GetState_Specification(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_Specification(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_Specification(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_Specification(argView, ref argParameters);
        }

        private void GetState_ProjectProperties(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_ProjectProperties(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_ProjectProperties(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_ProjectProperties(argView, ref argParameters);
        }

        private void GetState_CopyTemplates(IServerDocumentView argContext, ref string argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption, ref string argImageFile)
        {
            var commands = new Commands();
            commands.GetState_CopyTemplates(argContext, ref argParameters, ref argEnabled, ref argChecked, ref argVisible, ref argCaption, ref argImageFile);
        }

        private void Command_CopyTemplates(IServerDocumentView argView, ref string argParameters)
        {
            var commands = new Commands();
            commands.Command_CopyTemplates(argView, ref argParameters);
        }
    }
}
