/*
 * Entry point for the output job host. Initialize must run first, because
 * OutputJobHost.GenerateOutput calls into the static Module that Initialize creates. Each
 * CreateSettings call replaces the shared static Settings with fresh defaults.
 */
using System.Runtime.InteropServices;
using CSharpPlugin;
using DXP;

namespace Melnotro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class OutputJobFactory
    {
        public static PluginServerModule Module { get; private set; }

        public static OutputJobSettings Settings { get; private set; }

        public OutputJobSettings CreateSettings()
        {
            Settings = new OutputJobSettings();
            return Settings;
        }

        public void Initialize(IClient client)
        {
            Module = new PluginServerModule(client, "Export1");
        }

        public OutputJobHost CreateHost()
        {
            return new OutputJobHost();
        }

        public OutputJobConfigurationDialog CreateConfigurationDialog()
        {
            return new OutputJobConfigurationDialog();
        }
    }
}
