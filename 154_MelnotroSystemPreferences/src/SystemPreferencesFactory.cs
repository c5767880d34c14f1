/*
 * Lazily creates one SystemPreferences on first request, then returns that same instance.
 */
using RT_ClientServerInterface;

namespace Melnotro.SystemPreferences;

public class SystemPreferencesFactory : ISystemPreferencesFactory
{
    /// <summary>
    /// Static, so every factory instance shares it.
    /// </summary>
    private static ISystemPreferences systemPreferences;

    public ISystemPreferences GetSystemPreferences() => systemPreferences ??= new SystemPreferences();
}
