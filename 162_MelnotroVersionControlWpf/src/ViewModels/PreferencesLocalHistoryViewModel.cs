/*
 * Backs the local-history preferences page by editing a LocalHistoryPreferences object and
 * comparing it with a snapshot read from the local-history service. SetStateControls reloads the
 * snapshot and copies it into the edited object. GetStateControls saves the edited values and
 * takes a fresh snapshot, so the page counts as unmodified right after applying. Applying is
 * refused when the global repository is in use and its path fails the file path check.
 */
using System.Diagnostics.CodeAnalysis;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Dxp;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using RT_ClientServerInterface;


namespace Melnotro.VersionControl.Wpf.ViewModels
{
    /// <summary>
    ///  Class for options form in IDE
    /// </summary>
    public class PreferencesLocalHistoryViewModel : WpfOptionsForm, IPreferencesLocalHistoryViewModel
    {
        private readonly IPreferencesLocalHistoryService localHistoryService;
        private readonly ILocalHistoryOptionsFormDataManager optionsFormDataManager;

        public ILocalHistoryPreferences LocalHistoryPreferences { get; private set;  }
        /// <summary>
        /// Holds the last settings loaded or saved. GetModified reads it, so SetStateControls or
        /// GetStateControls must run before GetModified.
        /// </summary>
        private ILocalHistoryPreferences originLocalHistoryPreferences;
        
        public PreferencesLocalHistoryViewModel(IPreferencesLocalHistoryService localHistoryService,
            ILocalHistoryPreferences localHistoryPreferences, ILocalHistoryOptionsFormDataManager optionsFormDataManager)
        {
            this.localHistoryService = localHistoryService;
            LocalHistoryPreferences = localHistoryPreferences;
            this.optionsFormDataManager = optionsFormDataManager;

            Help.RegisterHelpPreference(this, "VersionControl", "LocalHistorySetupForm");
        }

        public override int GetNotificationCode() => RT_ClientServerInterface.Consts.cSystemPreferencesChanged;

        public override void GetStateControls()
        {
            base.GetStateControls();
            localHistoryService.SaveSettings(LocalHistoryPreferences);
            // Re-read after saving, so the snapshot holds what the service actually stored.
            originLocalHistoryPreferences = localHistoryService.GetLocalHistoryPreferences();
        }

        public override void SetDefaultState()
        {
            base.SetDefaultState();
            // Copies into the existing object instead of replacing it, so bindings to
            // LocalHistoryPreferences keep the same instance.
            LocalHistoryPreferences.CopyFrom(localHistoryService.GetDefaultLocalHistoryPreferences());
            // Clears only the base flag. GetModified compares against the snapshot, so defaults
            // that differ from the saved settings still count as a change.
            SetModified(false);
        }

        public override void SetStateControls()
        {
            base.SetStateControls();
            originLocalHistoryPreferences = localHistoryService.GetLocalHistoryPreferences();
            LocalHistoryPreferences.CopyFrom(originLocalHistoryPreferences);
        }

        public override bool GetModified()
        {
            // Compares exactly four settings. A setting not listed here never marks the page as
            // modified.
            return originLocalHistoryPreferences.AddAutoSaves != LocalHistoryPreferences.AddAutoSaves ||
                   originLocalHistoryPreferences.UseGlobalRepository != LocalHistoryPreferences.UseGlobalRepository ||
                   !originLocalHistoryPreferences.GlobalRepositoryPath.Equals(LocalHistoryPreferences.GlobalRepositoryPath) ||
                   originLocalHistoryPreferences.NumberOfDays != LocalHistoryPreferences.NumberOfDays;
        }
        
        protected override IOptionsFormDataManager CreateDataManager() => optionsFormDataManager;
        
        public override bool TryApplyFormOptions()
        {
            // The path is validated only when the global repository is used. Otherwise any path is
            // accepted.
            if (LocalHistoryPreferences.UseGlobalRepository)
            {
                if (!OptionsChecker.Check("Global repository", LocalHistoryPreferences.GlobalRepositoryPath, OptionsChecker.CheckFilePathName))

                {
                    return false;
                }
            }
            return base.TryApplyFormOptions();
        }

        public override void SetKeywords(string argCommaList) => Child.HighlightKeywords(argCommaList);
        
        /// <summary>
        /// View property setter for IPreferencesLocalHistoryViewModel
        /// This should be called before attempting to use View property
        /// </summary>
        /// <param name="control"></param>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        void IPreferencesViewModel.SetView(UserControl control) => base.SetView(control);
    }
}
