/*
 * Host-side server module with one registered command, ShowWizard, whose handler hands its
 * parameter text to Commands. The state callback is empty, so the enabled, checked and visible
 * flags keep whatever values the host passed in.
 */
using System.Runtime.InteropServices;
using System.Text;
using DXP;

namespace CSharpPlugin
{
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class PluginServerModule : ServerModule
    {
        public PluginServerModule(IClient argClient, string argModuleName) : base(argClient, argModuleName)
        {
        }

        /// <summary>
        /// Links the command name ShowWizard to both its handler and its state query, so the host
        /// can call and show it.
        /// </summary>
        protected override void InitializeCommands()
        {
            ((CommandLauncher)CommandLauncher).RegisterCommand("ShowWizard", new CommandProc(Command_ShowWizard), new GetStateProc(GetState_ShowWizard));
        }
        /// <summary>
        /// The module opens no document kinds of its own, so this returns null for any kind or file
        /// name.
        /// </summary>
        protected override IServerDocument NewDocumentInstance(string kind, string fileName)
        {
            return null;
        }
        private void GetState_ShowWizard(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, 
            ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
        {
        }
        /// <summary>
        /// The StringBuilder is copied to a string, so any change Commands makes to the ref
        /// parameter is not written back to the host.
        /// </summary>
        private void Command_ShowWizard(IServerDocumentView argView, StringBuilder argParameters)
        {
            var cmd = new Commands();
            string parameters = argParameters.ToString();
            cmd.Command_ShowWizard(argView, ref parameters);
        }
    }
}
