/*
 * Drives the new library dialog. It holds the four location view models, tracks the current one,
 * and creates, cancels or closes through its commands and a RequestClose event. A refresh of the
 * server login view model's workspace list triggers LoadSettings, which reads the last location
 * and item type from the options store and picks the current location. SaveSettings writes these
 * values back after a create. Only one of the workspace and on-premises server entries is visible
 * at a time.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels
{
    public class LibraryDialogViewModel : NotifyPropertyChangedBase, ILibraryDialogViewModel
    {
        /// <summary>
        /// Keys for the options store: the settings group name, the section, and the two values
        /// kept between openings of the dialog.
        /// </summary>
        private const string SettingsServerName = "NewLibraryDialog";
        private const string SettingsOptionsSection = "General";
        private const string SettingsOptionsLocationType = "LocationType";
        private const string SettingsOptionsLibraryItemType = "LibraryItemType";

        public readonly ServerLoginViewModel ServerLoginViewModel;
        private ICommand cancelCommand;
        private SimpleCommand createCommand;
        private IBaseViewModel currentLibraryType;
        private ObservableCollection<IBaseViewModel> libraryTypes;

        private IBaseViewModel GetLibraryByType(LocationType locationType)
        {
            // First throws if no entry has the location, so every LocationType passed here needs a
            // matching entry. Reading LibraryTypes may build the list.
            return LibraryTypes.First(type => type.LocationType == locationType);
        }

        public string Title => "New Library";

        public LibraryDialogViewModel()
        {
            ServerLoginViewModel = new ServerLoginViewModel(this);
            // The workspace list is refreshed before the PropertyChanged handler is attached, so a
            // change raised synchronously during this call does not reach LoadSettings.
            ServerLoginViewModel.RefreshAvailableWorkSpaces();
            ServerLoginViewModel.RequestClose += (sender, args) =>
            {
                OnRequestClose();
            };

            ServerLoginViewModel.PropertyChanged += ServerLoginViewModel_PropertyChanged;

            // Each time the login view model runs a command, the current choice is saved, just as
            // the create command here does.
            ServerLoginViewModel.CommandExecuted += (sender, args) =>
            {
                SaveSettings();
            };
        }

        private void ServerLoginViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ServerLoginViewModel.AvailableWorkSpaces))
            {
                // A new workspace list can change which server location applies, so the settings
                // are reapplied every time it changes.
                LoadSettings();
            }
        }

        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new SimpleCommand(OnRequestClose));

        public SimpleCommand CreateCommand => createCommand ?? (createCommand = new SimpleCommand(CreateLibraryCommand, CanCreateLibraryCommand));

        public string CurrentHelpName => CurrentLibraryType?.F1HelpName;

        private bool CanCreateLibraryCommand()
        {
            return CurrentLibraryType != null && CurrentLibraryType.IsValid;
        }

        private void CreateLibraryCommand()
        {
            // Runs the current location's own create command, then saves the choice and closes the
            // dialog. CurrentLibraryType must be non-null here.
            CurrentLibraryType.CreateLibraryCommand.Execute(null);
            SaveSettings();
            OnRequestClose();
        }

        public void OnServerConnected()
        {
            ServerLoginViewModel.Refresh();
            // Needs a current library type to be set. The file-based base class's Refresh does
            // nothing.
            CurrentLibraryType.Refresh();
        }

        public void SetCurrentLibraryByType(LocationType locationType, LibraryItemType libraryItemType)
        {
            IBaseViewModel predefinedLocationType = null;

            // The two server locations ignore the item type. The other server entry is hidden and
            // the requested one is made visible and current; for example, Workspace hides the
            // OnPremServer entry.
            switch (locationType)
            {
                case LocationType.Workspace:

                    GetLibraryByType(LocationType.OnPremServer).Visible = false;
                    predefinedLocationType = GetLibraryByType(LocationType.Workspace);
                    break;
                case LocationType.OnPremServer:
                    GetLibraryByType(LocationType.Workspace).Visible = false;
                    predefinedLocationType = GetLibraryByType(LocationType.OnPremServer);
                    break;
            }

            if (predefinedLocationType != null)
            {
                predefinedLocationType.Visible = true;
                CurrentLibraryType = predefinedLocationType;
            }
            else
            {
                // Database and Local keep their saved item type. If that type is not None, setting
                // it reselects the first matching item.
                CurrentLibraryType = GetLibraryByType(locationType);

                if (CurrentLibraryType is BaseFileBasedLibraryViewModel
                    && libraryItemType != LibraryItemType.None)
                {
                    CurrentLibraryType.LibraryItemType = libraryItemType;
                }
            }
        }

        public IBaseViewModel CurrentLibraryType
        {
            get => currentLibraryType;
            set
            {
                if (Set(ref currentLibraryType, value))
                {
                    // CreateCommand's can-execute check and the help name both depend on the
                    // current type, so both are refreshed on each change.
                    CreateCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged(nameof(CurrentHelpName));
                }
            }
        }
        
        public ObservableCollection<IBaseViewModel> LibraryTypes
        {
            get
            {
                if (libraryTypes == null)
                {
                    CreateLibraryTypes();
                }

                return libraryTypes;
            }
        }

        public event EventHandler RequestClose;
        protected virtual void OnRequestClose()
        {
            RequestClose?.Invoke(this, EventArgs.Empty);
        }

        private void CreateLibraryTypes()
        {
            libraryTypes = new ObservableCollection<IBaseViewModel>();

            // Only one of the two server entries starts visible, chosen by whether an on-premises
            // server is connected.
            var useDatabaseLocation = ServerHelper.IsOnPremConnected; 

            libraryTypes.Add(new ServerLibraryViewModel(ServerLoginViewModel) { Visible = useDatabaseLocation });
            libraryTypes.Add(new WorkspaceLibraryViewModel(ServerLoginViewModel) { Visible = !useDatabaseLocation });
            libraryTypes.Add(new DatabaseLibraryViewModel());
            libraryTypes.Add(new FileBasedLibraryViewModel());

            // libraryTypes is already assigned at this point, so the LibraryTypes reads inside
            // LoadSettings do not rebuild the list.
            LoadSettings();
        }
        private void LoadSettings()
        {
            var optionsReader = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsReader(SettingsServerName, "");
            if (optionsReader != null)
            {
                var locationType = CommonHelper.FromString<LocationType>(optionsReader.ReadString(SettingsOptionsSection,
                    SettingsOptionsLocationType,
                    LocationType.Workspace.ToString()));
                var libraryItemType =
                    CommonHelper.FromString<LibraryItemType>(optionsReader.ReadString(SettingsOptionsSection,
                        SettingsOptionsLibraryItemType,
                        LibraryItemType.None.ToString()));

                // A saved server location is not reused directly. It is replaced by the location
                // chosen from the currently available workspaces.
                if (locationType == LocationType.OnPremServer || locationType == LocationType.Workspace)
                {
                    locationType = GetPredefinedLocationTypeByServers();
                }

                SetCurrentLibraryByType(locationType, libraryItemType);
            }
        }

        private void SaveSettings()
        {
            var optionsWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter(SettingsServerName);
            if (optionsWriter != null)
            {
                // Stores the enum names as strings. LoadSettings parses them back, defaulting to
                // Workspace and None.
                optionsWriter.WriteString(SettingsOptionsSection, SettingsOptionsLocationType,
                    CurrentLibraryType.LocationType.ToString());
                optionsWriter.WriteString(SettingsOptionsSection, SettingsOptionsLibraryItemType,
                    CurrentLibraryType.LibraryItemType.ToString());
            }
        }
        
        private LocationType GetPredefinedLocationTypeByServers()
        {
            bool IsServerConnected(LocationType type)
            {
                return ServerLoginViewModel
                    .AvailableWorkSpaces
                    .Where(workspaceInfo => workspaceInfo.LocationType == type).ToList().Any();
            }
            
            bool onPremConnected = IsServerConnected(LocationType.OnPremServer);
            bool workspaceConnected = IsServerConnected(LocationType.Workspace);

            // If both kinds are available, the result is OnPremServer only when ServerHelper
            // reports an on-premises connection. If only on-premises is available, the result is
            // OnPremServer; in every other case, including none, it is Workspace.
            if (onPremConnected && workspaceConnected)
            {
                return ServerHelper.IsOnPremConnected ? LocationType.OnPremServer : LocationType.Workspace;
            }

            if (onPremConnected && !workspaceConnected)
            {
                return LocationType.OnPremServer;
            }

            return LocationType.Workspace;
        }
    }
}
