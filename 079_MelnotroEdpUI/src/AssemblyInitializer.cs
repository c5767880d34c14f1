/*
 * A static constructor registers a SettingsFactory with the shared SettingsService once, before
 * the class is first used.
 */
using Melnotro.Edp.UI.Settings;

namespace Melnotro.Edp.UI
{
    public class AssemblyInitializer
    {
        static AssemblyInitializer()
        {
            // initialize the SettingsService
            Melnotro.Controls.Wpf.Settings.SettingsService.RegisterFactory(new SettingsFactory());
        }
    }
}
