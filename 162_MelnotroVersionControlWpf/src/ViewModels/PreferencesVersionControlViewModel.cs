/*
 * Backs the version-control provider page. A Provider wrapper is created lazily for each provider
 * from the provider manager and kept in Providers, and its enabled flag and optional option page
 * are loaded from and written back to version-control preferences. Selecting a provider shows its
 * option page and subscribes to its changes. Toggling IsEnabled broadcasts the not-yet-applied
 * notification that the design repositories page turns into a status re-check. Applying writes
 * each provider's state, then reinitializes project commands.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Dxp;
using Melnotro.Dxp.Classes.Wpf;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using RT_ClientServerInterface;
using RT_VcsInterfaces;


namespace Melnotro.VersionControl.Wpf.ViewModels
{
    /// <summary>
    ///  Class for options form in IDE
    /// </summary>
    public class PreferencesVersionControlViewModel : WpfOptionsForm, IPreferencesVersionControlViewModel
    {
        /// <summary>
        /// Only GetProvider adds to this collection, the first time a provider is looked up, and
        /// this class never clears it.
        /// </summary>
        private readonly ObservableCollection<Provider> providers = new ObservableCollection<Provider>();
        private readonly IClient client;
        private readonly IVcsCommandService vcsCommandService;
        private readonly IVcsProviderManager providerManager;
        private readonly IProviderDefinitions providerDefinitions;
        private readonly IVcsPreferences vcsPreferences;
        private readonly IVersionControlOptionsFormDataManager optionsFormDataManager;

        /// <summary>
        /// Option page of the selected provider, or null when that provider has none.
        /// </summary>
        private IOptionsPage providerSettingsViewer;

        public IOptionsPage ProviderSettingsViewer
        {
            get => providerSettingsViewer;
            private set => Set(ref providerSettingsViewer, value);
        }

        public ObservableCollection<Provider> Providers
        {
            get => providers;
        }

        private Provider selectedProvider;

        public Provider SelectedProvider
        {
            get => selectedProvider;
            set
            {
                // Subscribes and swaps the viewer only when Set reports a change to a non-null
                // provider. A null selection leaves the viewer showing the previous page.
                if (Set(ref selectedProvider, value) && selectedProvider != null)
                {
                    selectedProvider.PropertyChanged += OnProviderPropertyChanged;
                    UpdateSettingsViewer(selectedProvider);
                }
            }
        }

        public PreferencesVersionControlViewModel(
            IClient client,
            IVcsCommandService vcsCommandService,
            IVcsProviderManager providerManager,
            IProviderDefinitions providerDefinitions,
            IVcsPreferences vcsPreferences,
            IVersionControlOptionsFormDataManager optionsFormDataManager)
        {
            this.client = client;
            this.vcsCommandService = vcsCommandService;
            this.vcsPreferences = vcsPreferences;
            this.providerManager = providerManager;
            this.providerDefinitions = providerDefinitions;
            this.optionsFormDataManager = optionsFormDataManager;

            Help.RegisterHelpPreference(this, "VersionControl", "ProviderSetupForm");
        }

        private void UpdateSettingsViewer(Provider provider)
        {
            ProviderSettingsViewer = provider?.OptionPage;
        }

        /// <summary>
        /// Only IsEnabled changes are broadcast. This happens before anything is applied, so
        /// listeners learn of the pending change early.
        /// </summary>
        private void OnProviderPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Provider.IsEnabled))
            {
                client.BroadcastNotification(new DXP.SystemNotification(RT_ClientServerInterface.Consts.cVersionControlPreferencesChangedButNotYetApplied));
            }
        }

        /// <summary>
        /// For each provider, compares its enabled flag with stored preferences and asks its option
        /// page, stopping at the first provider that differs.
        /// </summary>
        public override bool GetModified()
        {
            var result = false;
            foreach (var vcsProvider in Providers)
            {
                result |= vcsProvider.IsEnabled != vcsPreferences.GetProviderEnabled(vcsProvider.ProviderType);
                if (vcsProvider.OptionPage != null)
                {
                    result |= vcsProvider.OptionPage.GetModified();
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Writes each known provider's enabled flag and option page before reinitializing project
        /// commands, so the commands are rebuilt from the new settings.
        /// </summary>
        public override void GetStateControls()
        {
            foreach (var provider in Providers)
            {
                vcsPreferences.SetProviderEnabled(provider.ProviderType, provider.IsEnabled);
                provider.OptionPage?.GetStateControls();
            }
            vcsCommandService.ReinitializeProjectCommands();
        }

        /// <summary>
        /// Only option pages get defaults; enabled flags are left as they are. Walking the
        /// manager's providers also creates wrappers for any provider not seen yet.
        /// </summary>
        public override void SetDefaultState()
        {
            foreach (var provider in providerManager.Providers)
            {
                GetProvider(provider.VcsProvider)?.OptionPage?.SetDefaultState();
            }
        }

        /// <summary>
        /// Loads each provider's enabled flag and option page from preferences, creating wrappers
        /// as needed. It then selects the first enabled provider, else the first provider, else
        /// null when there are none.
        /// </summary>
        public override void SetStateControls()
        {
            foreach (var prov in providerManager.Providers)
            {
                var provider = GetProvider(prov.VcsProvider);
                if (provider != null)
                {
                    provider.IsEnabled = vcsPreferences.GetProviderEnabled(provider.ProviderType);
                    provider.OptionPage?.SetStateControls();
                }
            }
            SelectedProvider =  Providers.FirstOrDefault(x=>x.IsEnabled) ?? Providers.FirstOrDefault();
        }

        /// <summary>
        /// Returns the wrapper whose VcsProvider is this same provider. Otherwise it builds one
        /// from the definition found by provider name, enabled per the definition's default.
        /// ProviderType_FTPProvider and ProviderType_Webdav get no wrapper and yield null, which
        /// every caller here checks for.
        /// </summary>
        private Provider GetProvider(IVcsProvider provider)
        {
            var result = Providers.FirstOrDefault(x => x.VcsProvider == provider);

            if (result == null)
            {
                var vcsProviderDefinition = providerDefinitions.GetProviderByName(provider.GetName());
                if (vcsProviderDefinition.ProviderType != TProviderType.ProviderType_FTPProvider &&
                    vcsProviderDefinition.ProviderType != TProviderType.ProviderType_Webdav)
                {
                    result = new Provider(provider, vcsProviderDefinition);
                    result.IsEnabled = vcsProviderDefinition.DefaultEnabled;
                    Providers.Add(result);
                }
            }
            return result;
        }
        
        public override int GetNotificationCode() => RT_ClientServerInterface.Consts.cVersionControlPreferencesChanged;

        protected override IOptionsFormDataManager CreateDataManager() => optionsFormDataManager;
        
        public override void SetKeywords(string argCommaList) => Child.HighlightKeywords(argCommaList);
        
        /// <summary>
        /// View property setter for IPreferencesVersionControlViewModel
        /// This should be called before attempting to use View property
        /// </summary>
        /// <param name="control"></param>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        void IPreferencesViewModel.SetView(UserControl control) => base.SetView(control);
    }
}
