using System.Windows.Forms;

namespace Melnotro.Collaboration.Configuration
{
    /// <summary>
    /// Shows the output job's configuration dialog over the given configuration.
    /// </summary>
    public static class ConfigurationService
    {
        /// <summary>
        /// The dialog's configuration is passed out whatever the result; true when OK closed it.
        /// </summary>
        public static bool ShowConfigurationUi(Configuration configuration, out Configuration configurationResult)
        {
            using (var form = new ConfigurationForm(configuration))
            {
                var result = form.ShowDialog();
                configurationResult = form.Configuration;
                return result == DialogResult.OK;
            }
        }
    }
}
