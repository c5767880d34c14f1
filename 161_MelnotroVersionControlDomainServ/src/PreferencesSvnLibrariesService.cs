/*
 * Maps SVN database-library preferences between a preferences object and the shared
 * vcsPreferences. The getter reads the three stored values, the default getter returns an update
 * threshold of 10 plus folder defaults supplied by vcsPreferences, and SaveSettings writes all
 * three values back.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace Melnotro.VersionControl.DomainServices
{
    public class PreferencesSvnLibrariesService : IPreferencesSvnLibrariesService
    {
        private readonly IClient client;
        private readonly IVcsPreferences vcsPreferences;

        public PreferencesSvnLibrariesService(IClient client, IVcsPreferences vcsPreferences)
        {
            this.client = client;
            this.vcsPreferences = vcsPreferences;
        }

        public ISvnLibrariesPreferences GetDefaultSvnLibrariesPreferences()
        {
            // The defaults are not stored; they take effect only if the caller passes this object
            // to SaveSettings.
            return new SvnLibrariesPreferences
            {
                UpdateThreshold = 10,
                WorkingFolder = vcsPreferences.DefaultSvnDBLibRepositoryWorkingFolder(),
                CacheFolder = vcsPreferences.DefaultSvnDBLibRepositoryCacheFolder()
            };
        }

        public ISvnLibrariesPreferences GetSvnLibrariesPreferences()
        {
            return new SvnLibrariesPreferences
            {
                UpdateThreshold = vcsPreferences.SvnDbLibUpdateThreshold,
                WorkingFolder = vcsPreferences.SvnDbLibRepositoryWorkingFolder,
                CacheFolder = vcsPreferences.SvnDbLibRepositoryCacheFolder
            };
        }

        public void SaveSettings(ISvnLibrariesPreferences svnLibrariesPreferences)
        {
            // The values are copied as given; no range or path checks happen here.
            vcsPreferences.SvnDbLibUpdateThreshold = svnLibrariesPreferences.UpdateThreshold;
            vcsPreferences.SvnDbLibRepositoryWorkingFolder = svnLibrariesPreferences.WorkingFolder;
            vcsPreferences.SvnDbLibRepositoryCacheFolder = svnLibrariesPreferences.CacheFolder;
        }
    }
}
