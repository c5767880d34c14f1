using System;

namespace Melnotro.Controls.Wpf.Settings
{
    /// <summary>
    /// Where views get their settings managers: the library that stores settings registers its
    /// factory once, and the views ask <see cref="SettingsFactory"/>.
    /// </summary>
    public static class SettingsService
    {
        private static ISettingsFactory settingsFactory;

        public static ISettingsFactory SettingsFactory =>
            settingsFactory ?? throw new InvalidOperationException("No settings factory is registered.");

        public static void RegisterFactory(ISettingsFactory factory)
        {
            settingsFactory = factory ?? throw new ArgumentNullException(nameof(factory));
        }
    }
}
