/*
 * Declares preferences with INI import and export, per-provider enable flags, and purge,
 * repository, autosave, hide-not-in-project and SvnDbLib settings.
 */
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IVcsPreferences
    {
        void ImportFromIni();
        void ExportToIni();
        bool GetProviderEnabled(TProviderType providerType);
        void SetProviderEnabled(TProviderType type, bool value);
        int StartPurgingAfter { get; set; }
        string GlobalRepositoryPath { get; set; }
        bool AddAutoSaves { get; set; }
        string DefaultSvnDBLibRepositoryWorkingFolder();
        /// <summary>
        /// Working and cache folders each come as a plain property, a NotExpanded property and a
        /// Default method, so callers must choose which form to read or write.
        /// </summary>
        string SvnDbLibRepositoryWorkingFolder { get; set; }
        string SvnDbLibRepositoryWorkingFolderNotExpanded { get; set; }
        string DefaultSvnDBLibRepositoryCacheFolder();
        string SvnDbLibRepositoryCacheFolder { get; set; }
        string SvnDbLibRepositoryCacheFolderNotExpanded { get; set; }
        int SvnDbLibUpdateThreshold { get; set; }
        IVcsProject SVNDbLibWorkingFolderVCSProject { get; set; }

        bool IsVcsEnabled();
        ISVNVcsProvider GetSvnProvider();
        bool GetHideNotInProject();
        void SetHideNotInProject(bool value);
    }
}
