/*
 * Backs the design-repository preferences page. It loads registered repositories from the
 * repository service into an observable list, builds create-new and connect-to provider menus, and
 * runs commands that add, edit or remove repositories. SetStateControls fills the menus and the
 * list, GetStateControls hands the list back to the service, and GetModified asks the service to
 * compare. While the page is visible it receives client notifications, and a pending
 * version-control change sets needsRefresh, which a later Initialize turns into a status re-check.
 * Removing a validated repository queries its projects on a background task and posts the result
 * to the captured dispatcher.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Windows.Input;
using System.Windows.Threading;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.Extensions;
using Melnotro.Dxp.Classes.Wpf;
using NotifyPropertyChangedBase = Melnotro.Dxp.Classes.Wpf.NotifyPropertyChangedBase;
using Melnotro.VersionControl.Contracts.Interfaces;
using Melnotro.VersionControl.Contracts.Models;
using Melnotro.VersionControl.Wpf.Properties;
using DevExpress.Mvvm.Native;
using RT_ClientServerInterface;
using RT_VcsInterfaces;
using RT_VCSFileNames;
using Svg;

namespace Melnotro.VersionControl.Wpf.ViewModels
{
    /// <summary>
    ///  Class for options form in IDE
    /// </summary>
    public class PreferencesDesignRepositoriesViewModel : WpfOptionsForm, IPreferencesDesignRepositoriesViewModel, INotificationHandler
    {
        /// <summary>
        /// Menu entry bound by the view. Each instance carries the shared create or connect command
        /// and the provider type passed to it, so one command serves every provider.
        /// </summary>
        public class ProviderMenuItem : NotifyPropertyChangedBase
        {
            private ICommand command;

            public ICommand Command
            {
                get => command;
                set => Set(ref command, value);
            }

            private TProviderType commandParameter;

            public TProviderType CommandParameter
            {
                get => commandParameter;
                set => Set(ref commandParameter, value);
            }

            /// <summary>
            /// Mirrors whether the provider was enabled in version-control preferences when
            /// SetStateControls built the menus.
            /// </summary>
            private bool isEnabled;

            public bool IsEnabled
            {
                get => isEnabled;
                set => Set(ref isEnabled, value);
            }

            private string header;

            public string Header
            {
                get => header;
                set => Set(ref header, value);
            }
        }

        /// <summary>
        /// Create and connect both cast their command parameter to TProviderType, which the
        /// ProviderMenuItem entries supply.
        /// </summary>
        public ICommand CreateNewCommand { get;  }
        public ICommand ConnectToCommand { get; }
        public ICommand ShowPropertiesCommand { get;  }
        public ICommand RemoveCommand { get; }

        private readonly IClient client;
        private readonly IProviderDefinitions providerDefinitions;
        private readonly IVcsPreferences vcsPreferences;
        private readonly IPreferencesRepositoryService repositoryService;
        private readonly IDesignRepositoriesOptionsFormDataManager optionsFormDataManager;
        private readonly IUIService uiService;
        /// <summary>
        /// Dispatcher of the thread that constructed the view model. The background removal task
        /// posts its UI updates back through it.
        /// </summary>
        private readonly Dispatcher mainTreadDispatcher;
        /// <summary>
        /// Set by a not-yet-applied version-control change notification and read by Initialize.
        /// This class never sets it back to false, so every later Initialize re-checks statuses.
        /// </summary>
        private bool needsRefresh;

        /// <summary>
        /// FillRepositories replaces the collection instead of clearing it, so the view rebinds
        /// through the change that Set raises.
        /// </summary>
        private ObservableItemsCollection<Repository> repositories;

        public ObservableItemsCollection<Repository> Repositories
        {
            get => repositories;
            private set => Set(ref repositories, value);
        }

        private Repository selectedRepository;

        public Repository SelectedRepository
        {
            get => selectedRepository;
            set => Set(ref selectedRepository, value);
        }

        /// <summary>
        /// These are plain auto-properties that raise no change notification of their own, so
        /// SetStateControls raises it explicitly after rebuilding them.
        /// </summary>
        public System.Collections.IEnumerable CreateProviderMenuItems { get; private set; }
        public System.Collections.IEnumerable ConnectProviderMenuItems { get; private set; }

        public PreferencesDesignRepositoriesViewModel(
            IClient client,
            IPreferencesRepositoryService repositoryService,
            IProviderDefinitions providerDefinitions,
            IVcsPreferences vcsPreferences,
            IDesignRepositoriesOptionsFormDataManager optionsFormDataManager,
            IUIService uiService)
        {
            this.client = client;
            this.providerDefinitions = providerDefinitions;
            this.vcsPreferences = vcsPreferences;
            this.repositoryService = repositoryService;
            this.optionsFormDataManager = optionsFormDataManager;
            this.uiService = uiService;
            // CurrentDispatcher belongs to the constructing thread, so the later BeginInvoke calls
            // reach the UI thread only if the view model is created there.
            mainTreadDispatcher = Dispatcher.CurrentDispatcher;

            CreateNewCommand = new RelayCommand<object>(CreateNewExecute);
            ConnectToCommand = new RelayCommand<object>(ConnectToExecute);
            // Properties and Remove depend on their can-execute predicates. Create and connect are
            // built without one.
            ShowPropertiesCommand = new RelayCommand<object>(ShowPropertiesExecute, CanModify);
            RemoveCommand = new RelayCommand<object>(RemoveExecute, CanRemove);

            Help.RegisterHelpPreference(this, "VersionControl", "RegisteredDesignVaultsForm");

            // Notification handling follows visibility: the handler is registered on show and
            // unregistered on hide, so notifications sent while the page is hidden do not reach
            // it.
            VisibleChanged += (s, e) =>
            {
                if (s is not PreferencesDesignRepositoriesViewModel viewModel)
                {
                    return;
                }

                if (viewModel.Visible)
                {
                    client.RegisterNotificationHandler(this);
                }
                else
                {
                    client.UnregisterNotificationHandler(this);
                }
            };
        }

        /// <summary>
        /// Re-checks the status of each repository only once a not-yet-applied version-control
        /// change has been reported. Otherwise it does nothing.
        /// </summary>
        public void Initialize()
        {
            if (needsRefresh)
            {
                RecalculateStatus();
            }
        }

        private bool CanModify(object obj) => SelectedRepository != null;

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, this is (a repository is selected and its
        /// CreateKind is CreateKind_None) or (the service validates the selected repository for
        /// removal).
        /// </summary>
        private bool CanRemove(object obj) => SelectedRepository != null &&
                                              SelectedRepository.CreateKind == TCreateKind.CreateKind_None ||
                                              repositoryService.CanBeRemovedWithValidation(SelectedRepository);

        /// <summary>
        /// A repository that passes the service's removal validation needs confirmation and a
        /// project check. Any other selection is removed at once, without asking.
        /// </summary>
        private void RemoveExecute(object arg)
        {
            if (repositoryService.CanBeRemovedWithValidation(SelectedRepository))
            {
                if (uiService.GetUserConfirmation(string.Format(Resources.AdvancedDeleteRepositoryConfirmTemplate, SelectedRepository.Name)))
                {

                    var repository = SelectedRepository;
                    // Fetches the projects off the UI thread, so the command returns before any
                    // removal or error happens.
                    Task.Run(async () =>
                    {
                        var projects = await repositoryService.GetProjectsFromRepositoryAsync(repository);

                        // Any project still using the repository blocks removal and is listed in
                        // the error; for example, projects A and B are joined as "A,\n - B". A
                        // null project list removes nothing and shows nothing.
                        if (projects is { Count: > 0 })
                        {
                            await mainTreadDispatcher.BeginInvoke(() =>
                            {
                                var message = string.Format(Resources.AdvancedDeleteRepositoryErrorTemplate, string.Join(",\n - ", projects));
                                uiService.ShowError(message,"Error");
                            });
                        }
                        else if (projects != null)
                        {
                            // The repository selected at the time of the click is removed on the
                            // UI thread.
                            await mainTreadDispatcher.BeginInvoke(() =>
                            {
                                Repositories.Remove(repository);
                            });
                        }
                    });
                }
            }
            else
            {
                Repositories.Remove(SelectedRepository);
            }
        }

        /// <summary>
        /// Opens the properties form of the selected repository. A repository whose GetProvider
        /// returns null is ignored.
        /// </summary>
        private void ShowPropertiesExecute(object arg)
        {
            if (SelectedRepository.GetProvider() == null)
            {
                return;
            }

            // A repository whose CreateKind is not CreateKind_None needs a signed-in server user.
            // If none is signed in, this click only starts the login and refreshes the repository,
            // so the form opens on a later click.
            if (SelectedRepository.CreateKind != TCreateKind.CreateKind_None &&
                DXP.Edms.GetDxpServerManager().GetUserInfo() == null)
            {
                DXP.Edms.GetDxpServerManager().LoginWithUI(string.Empty);
                SelectedRepository.Refresh();
                return;
            }

            // Drops the repository's own name from the existing names, so keeping that name
            // unchanged is not counted as a clash with itself.
            var names = GetExistingNames();
            names.Delete(names.IndexOf(SelectedRepository.Name));
            // The repository is refreshed only when RunPropertiesForm returns true.
            if (SelectedRepository.RunPropertiesForm(names))
            {
                SelectedRepository.Refresh();
            }
        }

        /// <summary>
        /// Connects a repository of the chosen provider type, then adds and selects it. A null
        /// result leaves the list and the selection unchanged.
        /// </summary>
        private void ConnectToExecute(object arg)
        {
            var newRepository = AddRegisteredDesignVault((TProviderType)arg, false);
            if (newRepository != null)
            {
                Repositories.Add(newRepository);
                SelectedRepository = newRepository;
            }
        }

        /// <summary>
        /// Unlike connecting, creation must also be committed. The repository is added only when
        /// CommitCreation returns null or empty. Otherwise the returned text is shown as an error
        /// and the repository is not added.
        /// </summary>
        private void CreateNewExecute(object arg)
        {
            var newRepository = AddRegisteredDesignVault((TProviderType)arg, true);
            if (newRepository != null)
            {
                var errors = newRepository.CommitCreation();
                if (string.IsNullOrEmpty(errors))
                {
                    Repositories.Add(newRepository);
                    SelectedRepository = newRepository;
                }
                else
                {
                    uiService.ShowError(errors, "Error");
                }
            }
        }

        /// <summary>
        /// A notification that is not an ISystemNotification yields a null code and matches no
        /// case. A not-yet-applied version-control change only marks the page for a status refresh,
        /// while a system preferences change reloads the menus and the list at once.
        /// </summary>
        public void HandleNotification([In, MarshalAs(UnmanagedType.Interface)] INotification argNotification)
        {
            switch ((argNotification as ISystemNotification)?.GetCode())
            {
                case RT_ClientServerInterface.Consts.cVersionControlPreferencesChangedButNotYetApplied:
                    needsRefresh = true;
                    break;
                case RT_ClientServerInterface.Consts.cSystemPreferencesChanged:
                    SetStateControls();
                    break;
            }
        }

        public override int GetNotificationCode() => RT_ClientServerInterface.Consts.cVersionControlPreferencesChanged;

        /// <summary>
        /// Empty override, so restoring defaults changes nothing on this page.
        /// </summary>
        public override void SetDefaultState()
        {
        }
        
        /// <summary>
        /// Reloads the page in this order: both provider menus from one snapshot of provider
        /// metadata, then the base state, then the repository list.
        /// </summary>
        public override void SetStateControls()
        {
            var providers = repositoryService.GetExistingProvidersMetadata().ToList();

            // Each entry takes its enabled flag from version-control preferences and its Header
            // from the metadata Id. ProviderType_FTPProvider and ProviderType_Webdav are left out
            // of both menus.
            CreateProviderMenuItems = new ObservableCollection<ProviderMenuItem>(providers.Select(c => new ProviderMenuItem
            {
                IsEnabled = vcsPreferences.GetProviderEnabled(c.ProviderType),
                Header = c.Id,
                CommandParameter = c.ProviderType,
                Command = CreateNewCommand
            }).Where(item => item.CommandParameter != TProviderType.ProviderType_FTPProvider &&
                             item.CommandParameter != TProviderType.ProviderType_Webdav));

            ConnectProviderMenuItems = new ObservableCollection<ProviderMenuItem>(providers.Select(c => new ProviderMenuItem
            {
                IsEnabled = vcsPreferences.GetProviderEnabled(c.ProviderType),
                Header = c.Id,
                CommandParameter = c.ProviderType,
                Command = ConnectToCommand
            }).Where(item => item.CommandParameter != TProviderType.ProviderType_FTPProvider &&
                             item.CommandParameter != TProviderType.ProviderType_Webdav));

            // Without these calls the view would keep showing the previous menu collections, since
            // the properties do not notify on their own.
            base.OnPropertyChanged(nameof(CreateProviderMenuItems));
            base.OnPropertyChanged(nameof(ConnectProviderMenuItems));

            base.SetStateControls();
            
            FillRepositories();
        }

        /// <summary>
        /// Applies the page by handing the edited repository list to the service, which updates the
        /// stored repository state.
        /// </summary>
        public override void GetStateControls()
        {
            base.GetStateControls();
            repositoryService.UpdateRepositoryState(Repositories);
        }

        /// <summary>
        /// The service decides, combining the repository list with the base form's own modified
        /// result.
        /// </summary>
        public override bool GetModified() => repositoryService.GetModified(Repositories, base.GetModified());
        protected override IOptionsFormDataManager CreateDataManager() => optionsFormDataManager;

        public override void SetKeywords(string argCommaList) => Child.HighlightKeywords(argCommaList);
        
        /// <summary>
        /// Builds a new collection from the service. An existing selection is kept; otherwise the
        /// first repository is selected, or null if the list is empty.
        /// </summary>
        private void FillRepositories()
        {
            Repositories = new ObservableItemsCollection<Repository>(repositoryService.GetRepositories());

            if (SelectedRepository == null)
            {
                SelectedRepository = Repositories.FirstOrDefault();
            }
        }

        private void RecalculateStatus() => Repositories.ForEach(x => x.ReInitStatus());

        /// <summary>
        /// Picks the first free default name by counting up from 1 with exact name comparison. With
        /// repositories named "&lt;default&gt; 1" and "&lt;default&gt; 2", the loop stops at
        /// "&lt;default&gt; 3". The service gets that name, the current names, and whether to
        /// create a new repository or connect to an existing one.
        /// </summary>
        private Repository AddRegisteredDesignVault(TProviderType type, bool createNew)
        {
            var count = 0;
            var newName = $"{Resources.DesignVault_DefaultRepositoryName} {++count}";

            while (Repositories.Any(x => x.Name == newName))
            {
                newName = $"{Resources.DesignVault_DefaultRepositoryName} {++count}";
            }
            return repositoryService.CreateRepository(type, GetExistingNames(), newName, createNew);
        }
        
        /// <summary>
        /// Collects the current names with surrounding whitespace trimmed, for CreateRepository and
        /// RunPropertiesForm.
        /// </summary>
        private IVcsFileNames GetExistingNames()
        {
            IVcsFileNames names = new VcsFileNames();
            Repositories.ForEach((Repository repo) => names.Add(repo.Name.Trim()));
            return names;
        }

        /// <summary>
        /// View property setter for IPreferencesPreferencesViewModel
        /// This should be called before attempting to use View property
        /// </summary>
        /// <param name="control"></param>
        [SuppressMessage("ReSharper", "ExplicitCallerInfoArgument")]
        void IPreferencesViewModel.SetView(UserControl control) => base.SetView(control);
    }
}
