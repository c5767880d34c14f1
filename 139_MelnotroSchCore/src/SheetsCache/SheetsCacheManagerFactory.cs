/*
 * Chooses the real sheet cache when the global settings enable it and an empty manager otherwise,
 * reading the setting on each CreateManager call.
 */
using Melnotro.Sch.Base.Settings;
using Melnotro.Sch.Base.Utils;

namespace Melnotro.Sch.Core.SheetsCache
{
    internal static class SheetsCacheManagerFactory
    {
        public static ISheetsCacheManager CreateManager()
        {
            return IoCProvider.Resolve<IGlobalSettingsProvider>().GlobalSettings.IsSheetsCacheEnabled() ? new SheetsCacheManager() : new EmptySheetsCacheManager();
        }
    }
}
