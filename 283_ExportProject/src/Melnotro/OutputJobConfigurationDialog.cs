/*
 * Shows the configuration UI for the given settings, stores the configuration it hands back into
 * those settings whatever the result, and returns that result.
 */
using System.Runtime.InteropServices;

using Melnotro.Collaboration.Configuration;

namespace Melnotro
{
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class OutputJobConfigurationDialog
    {
        public bool Show(OutputJobSettings settings)
        {
            Configuration configuration;
            var result = ConfigurationService.ShowConfigurationUi(settings.Configuration, out configuration);
            settings.Configuration = configuration;

            return result;
        }
    }
}
