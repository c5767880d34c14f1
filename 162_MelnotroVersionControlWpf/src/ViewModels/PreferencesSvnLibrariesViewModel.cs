/*
 * Backs the SVN libraries preferences page with an edit-and-snapshot pattern. SetStateControls
 * reads the settings from the service into a snapshot and copies them into the bound
 * SvnLibrariesPreferences. GetStateControls saves the edited object and re-reads the snapshot.
 * GetModified is true whenever the two are not Equal, and applying first checks the working folder
 * and cache folder paths.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;


namespace Melnotro.VersionControl.Wpf.ViewModels
{
    /// <summary>
    ///  Class for options form in IDE
    /// </summary>
    public class PreferencesSvnLibrariesViewModel : WpfOptionsForm, IPreferencesSvnLibrariesViewModel
    {
        private readonly IPreferencesSvnLibrariesService svnLibrariesService;
        private readonly ISvnLibrariesOptionsFormDataManager optionsFormDataManager;

        /// <summary>
        /// Set only by SetStateControls and GetStateControls. GetModified calls Equals on it, so
        /// one of those must run first.
        /// </summary>
        private ISvnLibrariesPreferences originalSvnLibrariesPreferences;

        /// <summary>
        /// This class changes it only through CopyFrom, so the instance given to the constructor
        /// stays the one being edited.
        /// </summary>
        public ISvnLibrariesPreferences SvnLibrariesPreferences { get; set; }

        public PreferencesSvnLibrariesViewModel(IPreferencesSvnLibrariesService svnLibrariesService,
            ISvnLibrariesPreferences svnLibrariesPreferences, ISvnLibrariesOptionsFormDataManager optionsFormDataManager)
        {
            this.svnLibrariesService = svnLibrariesService;
            SvnLibrariesPreferences = svnLibrariesPreferences;
            this.optionsFormDataManager = optionsFormDataManager;

            Help.RegisterHelpPreference(this, "VersionControl", "SvnDbLibSetupForm");
        }

        public override void SetStateControls()
        {
            base.SetStateControls();
            originalSvnLibrariesPreferences = svnLibrariesService.GetSvnLibrariesPreferences();
            SvnLibrariesPreferences.CopyFrom(originalSvnLibrariesPreferences);
        }

        public override void GetStateControls()
        {
            base.GetStateControls();
            svnLibrariesService.SaveSettings(SvnLibrariesPreferences);
            // Re-read after saving, so the page counts as unmodified right after applying.
            originalSvnLibrariesPreferences = svnLibrariesService.GetSvnLibrariesPreferences();
        }

        public override void SetDefaultState()
        {
            base.SetDefaultState();
            // Only the edited object changes. The snapshot keeps the stored values, so GetModified
            // reports any defaults that differ from them.
            SvnLibrariesPreferences.CopyFrom(svnLibrariesService.GetDefaultSvnLibrariesPreferences());
        }

        public override bool GetModified()
        {
            // Depends entirely on how the preferences type implements Equals.
            return !originalSvnLibrariesPreferences.Equals(SvnLibrariesPreferences);
        }

        protected override IOptionsFormDataManager CreateDataManager() => optionsFormDataManager;

        /// <summary>
        /// Checks run in order and stop at the first failure, so an invalid working folder hides
        /// any cache folder problem. The base apply runs only when both checks pass.
        /// </summary>
        public override bool TryApplyFormOptions()
        {
            if (!OptionsChecker.Check("Working Folder", SvnLibrariesPreferences.WorkingFolder,
                    OptionsChecker.CheckFilePathName))
            {
                return false;
            }
            if (!OptionsChecker.Check("Cache Folder", SvnLibrariesPreferences.CacheFolder,
                    OptionsChecker.CheckFilePathName))
            {
                return false;
            }
            return base.TryApplyFormOptions();
        }

        public override void SetKeywords(string argCommaList) => Child.HighlightKeywords(argCommaList);

        /// <summary>
        /// View property setter for IPreferencesSvnLibrariesViewModel
        /// This should be called before attempting to use View property
        /// </summary>
        /// <param name="control"></param>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        void IPreferencesViewModel.SetView(UserControl control) => base.SetView(control);
    }
}
