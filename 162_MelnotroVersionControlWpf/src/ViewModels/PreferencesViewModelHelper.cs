/*
 * Holds five shared string constants, one server name and four form names, so callers refer to the
 * same spelling.
 */
namespace Melnotro.VersionControl.Wpf.ViewModels
{
    public static class PreferencesViewModelHelper
    {
        public const string ServerName = "VersionControl";
        public const string ProviderSetupForm = "ProviderSetupForm";
        public const string RegisteredDesignVaultsForm = "RegisteredDesignVaultsForm";
        public const string SvnDbLibSetupForm = "SvnDbLibSetupForm";
        public const string LocalHistorySetupForm = "LocalHistorySetupForm";
    }
}
