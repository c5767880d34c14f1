/*
 * Named repository wrapping an IVcsDesignVault; its GUID and default working copy are read from
 * the provider on each access.
 */
using RT_VcsInterfaces;

namespace Melnotro.ProjectDialogs.Interfaces
{
    public class Repository
    {
        public Repository(string name, IVcsDesignVault provider)
        {
            Name = name;
            Provider = provider;
        }
        public string Name { get; }
        public IVcsDesignVault Provider { get; }
        /// <summary>
        /// A null provider gives null for both derived values.
        /// </summary>
        public string Guid => Provider?.GetManagedRepositoryGUID();
        public string DefaultWorkingCopy => Provider?.GetDefaultWorkingCopy();
    }
}
