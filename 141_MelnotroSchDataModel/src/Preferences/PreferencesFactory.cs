/*
 * Chooses the preferences implementation: ArkPreferences when ModelContext reports running in the
 * Ark process, otherwise a plain Preferences. Each call creates a new instance.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnotro.Sch.DataModel.Preferences
{
    public static class PreferencesFactory
    {
        public static Preferences CreateInstance()
        {
            if (ModelContext.WorksInArkProcess())
            {
                return new ArkPreferences();
            }

            return new Preferences();
        }
    }
}
