using System.Runtime.InteropServices;
using CSharpPlugin;
using DXP;
using EDP;
using GOSTBOM2.Config;
using PCB;
using SpacePCB;

namespace Melnotro
{
    /// <summary>
    /// Provides UI for configuring the output job at design time.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public sealed class OutputJobConfigurationDialog
    {
        /// <summary>
        /// Shows a dlg in which the user can edit the given settings.
        /// </summary>
        /// <param name="settings">Settings to edit</param>
        /// <returns>True if the user accepted, false otherwise</returns>
        public bool Show(OutputJobSettings settings)
        {

            // The configuration is replaced with whatever comes back, even when the user cancels.
            // The result only tells the caller whether the user accepted.
            var result = ConfigurationService.ShowConfigurationUi(settings.Configuration, out var configuration);

            // Update the settings
            settings.Configuration = configuration;

            return result;
        }
    }
}
