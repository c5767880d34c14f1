using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.InversionOfControl;

namespace Melnotro.VersionControl.Contracts
{
    /// <summary>
    /// Registers the contracts' own models that the preferences pages are handed: the local history
    /// and SVN libraries preferences being edited.
    /// </summary>
    public static class Bootstrapper
    {
        public static void Initialize(DependencyContainer container)
        {
            container.Register<ILocalHistoryPreferences, LocalHistoryPreferences>()
                     .Register<ISvnLibrariesPreferences, SvnLibrariesPreferences>();
        }
    }
}
