/*
 * Exposes the plugin to the host through COM: the host calls InvokePluginFactory, which builds a
 * PluginServerModule under the module name, and that module registers one command with an execute
 * handler and a state handler. Both handlers adapt the host's StringBuilder arguments to the
 * string-by-ref signatures of Commands, creating a new Commands instance on each call so nothing
 * is kept between calls.
 */
using System.Text;
using DXP;
using SchLibGenerationTool.Import.WpfView;
using SchLibGenerationTool.WpfView;
using System.Runtime.InteropServices;

namespace CSharpPlugin
{
	[ClassInterface(ClassInterfaceType.None)]
	public class PluginFactory : IPluginFactory
	{
		public object InvokePluginFactory(IClient client)
		{
			return new PluginServerModule(client, "SchLibGenerationTool");
		}
	}

	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	public class PluginServerModule : ServerModule
	{
		public PluginServerModule(IClient argClient, string argModuleName)
			: base(argClient, argModuleName)
		{
		}

		protected override void InitializeCommands()
		{
			CommandLauncher.RegisterCommand("ShowSymbolWizard", Command_ShowSymbolWizard, GetState_ShowSymbolWizard);
		}

		protected override IServerDocument NewDocumentInstance(string kind, string fileName)
		{
			// No document instance is created for any kind or file name.
			return null;
		}

		private void GetState_ShowSymbolWizard(IServerDocumentView argContext, StringBuilder argParameters, ref bool argEnabled, ref bool argChecked, ref bool argVisible, StringBuilder argCaption, StringBuilder argImageFile)
		{
			// Only the caption and image file strings are copied back after the call; the
			// parameters copy is not written back to argParameters.
			string parameters = argParameters.ToString(), caption = argCaption.ToString(), imageFile = argImageFile.ToString();
			new Commands().GetState_ShowSymbolWizard(argContext, ref parameters, ref argEnabled, ref argChecked, ref argVisible, ref caption, ref imageFile);
			argCaption.Clear().Append(caption); argImageFile.Clear().Append(imageFile);
		}

		private void Command_ShowSymbolWizard(IServerDocumentView argView, StringBuilder argParameters)
		{
			string parameters = argParameters.ToString();
			new Commands().Command_ShowSymbolWizard(argView, ref parameters);
			// Writing the parameters back lets an automated caller read any Result entry that
			// Commands added.
			argParameters.Clear().Append(parameters);
		}
	}
}
