/*
 * Creates settings managers for a component and server, always with preloading of stored values
 * switched on.
 */
using Melnotro.Controls.Wpf.Settings;

namespace Melnotro.Edp.UI.Settings
{
    public class SettingsFactory : ISettingsFactory
    {
        public ISettingsManager GetSettingsManager(string componentName, string serverName)
        {
            return new SettingsManager(componentName, serverName, true);
        }
    }
}
