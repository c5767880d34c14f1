using System.Reflection;
using System.Runtime.InteropServices;
using DXP;
using CSharpPlugin;
using PCB;
using EDP;
using WpfNotes;
using MelnotroBomSpace;

namespace Melnotro
{
    /// <summary>
    /// This class provides the interface to interact with the output generation framework of Melnotro.
    ///
    /// See the readme.md file for a description of the interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputJobFactory
    {
        #region Plugin Server

        /// <summary>
        /// This is set by Initialize. GenerateOutput on the host depends on it.
        /// </summary>
        public static PluginServerModule Module { get; private set; }

        /// <summary>
        /// This is the last instance made by CreateSettings. The host reads its Configuration when
        /// it generates output.
        /// </summary>
        public static OutputJobSettings Settings { get; private set; }

        #endregion

        /// <summary>
        /// Creates an instance of the settings that should be edited by the design time UI and passed to the host.
        /// </summary>
        /// <returns>Settings instance</returns>
        public OutputJobSettings  CreateSettings()
        {
            // Each call replaces the shared instance, so only the most recently created settings
            // reach GenerateOutput.
            Settings = new OutputJobSettings();
            return Settings;
        }

        /// <summary>
        /// Creates an instance of the host class.
        /// </summary>
        /// <returns>Host instance</returns>
        public OutputJobHost CreateHost()
        {
            return new OutputJobHost();
        }

        /// <summary>
        /// Create an instance of the configuration dialog class
        /// </summary>
        /// <returns></returns>
        public OutputJobConfigurationDialog CreateConfigurationDialog()
        {
            return new OutputJobConfigurationDialog();
        }

        public void Initialize(IClient client)
        {
            Module = new PluginServerModule(client);

        }
    }
}
