/*
 * Drives a project details pane that shows a managed project's web page in an embedded browser and
 * keeps the header buttons in step with it. Init decides whether a folder maps to exactly one
 * project and returns that project's GUID or an empty string. SetState records the current
 * project, folder and session, then calls Navigate, which sets a session cookie and loads the
 * project URL. SetState reads the session from the vault that Init stored, so Init must run first.
 * LocationChange watches where the browser goes next to tell a loaded page from a deleted or
 * cloned project, and raises OnProjectDeleted or OnProjectCloned.
 */
using Melnotro.Controls.Wpf;
using DXP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VaultExplorer.Classes.SDK;
using VaultExplorer.Common.Entities.Common;
using VaultExplorer.Common.Entities.DynamicButtons;
using VaultExplorer.Common.Interfaces;
using VaultExplorer.Common.Interfaces.DynamicButtons;
using VaultExplorer.Common.Interfaces.UI;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.ViewModels;
using VaultExplorer.Common.Wpf.ViewModels.Buttons;
using VaultExplorer.Common.Wpf.ViewModels.MenuItems;
using VaultExplorer.ServerConnection.Wpf.Communication;
using VaultExplorer.Wpf.Classes;
using VaultExplorer.Wpf.Enums;
using VaultExplorer.Wpf.Properties;
using VaultExplorer.Wpf.Utilities;
using System.Windows.Controls;

namespace VaultExplorer.Wpf.ViewModels
{
    public class ProjectDetailsViewModel : NotifyPropertyChangedBase, IProjectDetailsControl, IFolderDetailsHeaderViewOwner, IViewWithHeaderPanel
    {
        /// <summary>
        /// Name of the cookie whose value is the vault session handle, set by SetCookieGeko before
        /// each project navigation.
        /// </summary>
        private const string CookieName = "ALU_SID_1";

        /// <summary>
        /// Compared with the upper-cased last path segment of each visited URL, so matching ignores
        /// case.
        /// </summary>
        private const string BaseUrlUpperInvariant = "PROJECTSMANAGEMENT";

        /// <summary>
        /// {0} is the service URL without its trailing vault/, {1} is the project GUID and {2} is
        /// the pipe-joined list from GetSupportedDXPCommandList.
        /// </summary>
        private const string UrlTemplate = "{0}projectsmanagement/Projects/{1}?Cmd={2}";
        private const string UrlVaultSuffix = "vault/";
        private readonly char[] urlSplitters = new[] { '/' };

        private const string FeatureVEProjectViewSupport = "VEProjectViewSupport";

        private Rt_EDMS.IEDMS_Vault vault;
        private Rt_EDMS.IULB_Folder currentFolder;
        /// <summary>
        /// Previous non-empty project, kept so that a navigation back to it is not taken for a
        /// newly cloned project.
        /// </summary>
        private string lastProject;
        /// <summary>
        /// currentProject and currentSessionId together let SetState skip reloading a page that
        /// already shows the same project in the same session.
        /// </summary>
        private string currentProject;
        private string currentSessionId;

        private string messageText;
        private bool showMessage;
        private bool showProjectDetails;
        private bool showExtCloneButton;
        private RT_ClientServerInterface.IExternalForm browser;

        private MenuItemViewModel projectViewSettingsItem;
        private MenuItemViewModel classicViewSettingsItem;

        private HeaderPopupButtonViewModel cloneExtPopup;
        private HeaderButtonViewModel cloneButton;
        
        private readonly TEDMS_VaultFlagSet waitFlag = new TEDMS_VaultFlagSet(Rt_EDMS.TEDMS_VaultFlag.edmsWait);
        private readonly TEDMS_GetOptionSet emptyOptions = new();
        /// <summary>
        /// Used for the child-project query in Init, while emptyOptions is used for the GUID lookup
        /// in GetProjectFolder.
        /// </summary>
        private readonly TEDMS_GetOptionSet getAllRevisionsOptions = new(Rt_EDMS.TEDMS_GetOption.GetItemRevisions);

        private readonly Dictionary<string, string> settingOptions = new Dictionary<string, string>
        {
            { ProjectViewMode.ProjectView.ToString(), Resources.Text_ProjectView },
            { ProjectViewMode.ClassicView.ToString(), Resources.Text_ClassicView }
        };

        public FolderDetailsHeaderViewModel HeaderModel { get; } = new();

        /// <summary>
        /// ConfigureHeader runs first because the view switch handlers and RefreshCloneMenu use the
        /// menu items and buttons it creates. Setting ShowProjectDetails here raises no
        /// notification yet, because Folder is still null and OnPropertyChanged suppresses it.
        /// </summary>
        public ProjectDetailsViewModel()
        {
            ConfigureHeader();
            ShowProjectDetails = true;
            browser = BrowserControl; // create browser

            // EventHandler casts BrowserControl, so when no browser could be created the cast
            // yields null and the handler is not registered.
            EventHandler?.SetOnLocationChange(new HTMLViewLocationChangeEvent(LocationChange));

            if (browser == null)
            {
                MessageText = Resources.Text_FailedToCreateSimpleBrowserForm;
                Logger.Debug(MessageText);
            }
        }

        public bool ShowMessage
        {
            get => showMessage;
            set => Set(ref showMessage, value);
        }

        public string MessageText
        {
            get => messageText;
            // ShowMessage tracks the text, so any non-blank message shows the message panel and an
            // empty one hides it.
            set => SetAndRun(ref messageText, value, () => ShowMessage = !string.IsNullOrWhiteSpace(value));
        }

        public bool ShowProjectDetails
        {
            get => showProjectDetails;
            set => Set(ref showProjectDetails, value);
        }

        public bool ShowExtCloneButton => showExtCloneButton;

        public Action<Rt_EDMS.IULB_Folder> OnProjectDeleted { get; set; }

        public Action<Rt_EDMS.IULB_Folder> OnProjectCloned { get; set; }

        public Rt_EDMS.IEDM_AsyncContext Context { get; set; }

        public Rt_EDMS.IULB_Folder Folder { get; set; }

        public Dictionary<string, string> SettingOptions => settingOptions;

        public UserControl ViewContent { get; set; }

        object IView.ViewContent => ViewContent;

        IView IViewWithHeaderPanel.HeaderView => HeaderModel;

        /// <summary>
        /// HtmlViewer, Cookie, EventHandler and Navigator are all the same browser form cast to
        /// different interfaces. An explicit cast throws InvalidCastException if the form lacks the
        /// interface.
        /// </summary>
        private DXP.IHTMLViewExternalForm HtmlViewer => (DXP.IHTMLViewExternalForm)BrowserControl;

        private DXP.ICookieSetter Cookie => (DXP.ICookieSetter)BrowserControl;

        private DXP.IHTMLViewWithEvents EventHandler => (DXP.IHTMLViewWithEvents)BrowserControl;

        private DXP.INavigatorView Navigator => (DXP.INavigatorView)BrowserControl;

        /// <summary>
        /// Creates the browser lazily through the WebAppHost module with its title hidden. When the
        /// module is missing, browser stays null, so the next access tries again.
        /// </summary>
        public RT_ClientServerInterface.IExternalForm BrowserControl => browser ?? (browser = DXP.IClientHelper.GetServerModuleByName(DXP.GlobalVars.Client, "WebAppHost") is DXP.IWebAppHostModule webhost
                ? DXP.IWebAppHostModuleHelper.CreateSimpleBrowserForm(webhost, (string)null, new RT_WebAppHost.TBrowserOptions(new RT_WebAppHost.TBrowserOptionsValues[] { RT_WebAppHost.TBrowserOptionsValues.eBR_HideTitle }))
                : null);

        /// <summary>
        /// Called on each browser location change. For a URL ending in
        /// projectsmanagement/Projects/&lt;guid&gt;, the last path segment is the GUID. If it
        /// equals currentProject, the message is cleared. If it is projectsmanagement, the project
        /// was deleted. Any other GUID that is not lastProject is treated as a newly cloned
        /// project.
        /// </summary>
        private void LocationChange(string url)
        {
            var uri = new Uri(url);
            var path = uri.AbsolutePath;
            // A URL with no slash gives a null segment, which falls into the loading branch below.
            var lastSegment = url.Contains(urlSplitters[0]) ? path.Split(urlSplitters, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() : null;

            // After ResetView clears currentProject, every location change only shows the loading
            // text until SetState sets a project again.
            if (string.IsNullOrEmpty(lastSegment) || string.IsNullOrEmpty(currentProject))
            {
                MessageText = Resources.Text_Loading;
            }
            else
            {
                if (BaseUrlUpperInvariant == lastSegment.ToUpperInvariant()) // projectsmanagement/Projects is when project was deleted
                {
                    // The folder is captured before ResetView clears currentFolder, so the
                    // deletion callback still receives it.
                    var folder = currentFolder;
                    ResetView();

                    if (OnProjectDeleted != null)
                    {
                        MessageText = Resources.Text_Refreshing;
                        OnProjectDeleted.Invoke(folder);
                    }
                }
                else if (lastSegment.ToUpper().Equals(currentProject.ToUpper()))
                {
                    MessageText = string.Empty;
                }
                else if (Guid.TryParse(lastSegment, out Guid guid) && !guid.ToString().Equals(lastProject, StringComparison.OrdinalIgnoreCase))
                {
                    ResetView();

                    if (OnProjectCloned != null)
                    {
                        MessageText = Resources.Text_Refreshing;
                        OnProjectCloned.Invoke(GetProjectFolder(guid.ToString().ToUpper()));
                    }
                }
            }
        }

        /// <summary>
        /// Clearing the project and session means the next SetState always navigates, even for the
        /// same GUID.
        /// </summary>
        public void ResetView()
        {
            currentProject = null;
            currentFolder = null;
            currentSessionId = null;
            Navigator?.Stop();
        }

        /// <summary>
        /// Makes two blocking lookups because of waitFlag: first the item for the GUID, then the
        /// folder that holds it. Returns null when no item matches.
        /// </summary>
        private Rt_EDMS.IULB_Folder GetProjectFolder(string projectGuid)
        {
            // get project for version guid ...
            var item = DXP.IULB_ItemsResultHelper.GetFirstItem(DXP.IEDMS_VaultHelper.GetItemsByGUID(vault, projectGuid, emptyOptions, waitFlag, null, null));
            if (item == null)
            {
                return null;
            }

            return DXP.IULB_FoldersResultHelper.GetFirstFolder(DXP.IEDMS_VaultHelper.GetFoldersByGUID(vault, item.GetFolderGUID(), false, waitFlag, null, null));
        }

        /// <summary>
        /// Returns the project GUID only when the folder has the expected type GUID, the vault is
        /// the enterprise vault, the child-projects relation yields exactly one item and the
        /// projects service resolves it. Every other path returns an empty string. A null vault or
        /// folder also shows the nothing-to-display message.
        /// </summary>
        public string Init(Rt_EDMS.IEDMS_Vault vault, Rt_EDMS.IULB_Folder folder, Rt_EDMS.IEDM_AsyncContext context)
        {
            this.vault = vault;
            Folder = folder;
            Context = context;

            if (vault == null || folder == null)
            {
                MessageText = Resources.Text_NothingToDisplay;
                return string.Empty;
            }

            if (!"9A7DAAEA-CA99-43D5-B8B4-FCAB074F82AD".Equals(folder.GetFolderTypeGUID())
                || !vault.GetVaultGUID().Equals(EDMS.GetEnterpriseVault()?.GetVaultGUID()))
            {
                return string.Empty;
            }

            // 'Child projects' type
            const string relationTypeGuid = "16C6919C-C9B4-49F1-B756-7133C0A6963D";

            var relatedProjectsResult = DXP.IEDMS_VaultHelper.GetItemsPerPageForFolder(
                vault,
                folder.GetGUID(),
                relationTypeGuid,
                string.Empty,
                string.Empty,
                string.Empty,
                getAllRevisionsOptions,
                waitFlag,
                null,
                null,
                0,
                0);

            // Exactly one related item is required, so zero or several child projects give an
            // empty result.
            if (DXP.IEDM_AsyncBasicResultHelper.GetResult(relatedProjectsResult).GetSuccess() &&
                DXP.IULB_ItemsResultHelper.GetItems(relatedProjectsResult) is { } items &&
                items.GetCount() == 1 &&
                items.First() is Rt_EDMS.IULB_Item item)
            {
                // If the projects service is unavailable, an error is shown to the user and the
                // folder is treated as having no project.
                if (!(EDP.Utils.GetDXPServerManager().GetProjectsService() is Rt_EDMS.IEDMS_ManagedProjectsService projectsService))
                {
                    EDMS.ShowError("ProjectService is not available", string.Empty);
                    return string.Empty;
                }

                var projectService = DXP.IEDMS_ManagedProjectsServiceHelper.GetProjectByGUID(projectsService, item.GetGUID(), out var error);
                if (projectService != null)
                {
                    return item.GetGUID();
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Switches to the project view before anything else. It returns early when the same
        /// project is requested in the same session, unless forced. A new session handle forces a
        /// reload, because the auth cookie carries the session.
        /// </summary>
        public void SetState(string projectGuid, Rt_EDMS.IULB_Folder folder, bool forced = false)
        {
            DoShowProjectView(null); // don't use ShowProjectDetails= false since SettingsPanel is visible outside ClassicView / Classic folder views

            if (!forced && projectGuid == currentProject && currentSessionId == vault.GetSessionHandle())
            {
                return;
            }

            // Only a non-empty project is copied into lastProject, so a ResetView in between does
            // not erase the previous project.
            if (!string.IsNullOrEmpty(currentProject))
            {
                lastProject = currentProject;
            }

            currentProject = projectGuid;
            currentFolder = folder;
            currentSessionId = vault.GetSessionHandle();
            ShowProjectDetails = true;

            MessageText = Resources.Text_Loading;
            Navigate(projectGuid);
        }

        /// <summary>
        /// Notifications about ShowProjectDetails are dropped while Folder is null. Other
        /// properties still notify.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (propertyName == nameof(ShowProjectDetails) && Folder == null)
            {
                // if no folder is selected don't show anything
                return;
            }

            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Loads about:blank first and pumps pending events before building the URL, setting the
        /// cookie and navigating. Any exception, including a failure to set the cookie, is logged
        /// and shown as the message text instead of being thrown.
        /// </summary>
        private void Navigate(string projectGuid)
        {
            if (string.IsNullOrEmpty(projectGuid))
            {
                return;
            }

            try
            {
                HtmlViewer.NavigateTo("about:blank");
                ApplicationEvents.DoEvents();

                var serviceURL = RemoveVaultSuffix(vault.GetServiceURL());
                var url = string.Format(UrlTemplate, serviceURL, projectGuid, string.Join("|", GetSupportedDXPCommandList()));

                SetCookieGeko(url);
                HtmlViewer.NavigateTo(url);
            }
            catch (Exception e)
            {
                Logger.Debug(e);
                MessageText = string.Format(Resources.Text_ErrorFormat, e);
            }
        }

        /// <summary>
        /// A URL ending in vault/ loses those six characters, so the template appends
        /// projectsmanagement/ to the service root. Null or empty input is returned unchanged.
        /// </summary>
        private string RemoveVaultSuffix(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            if (s.EndsWith(UrlVaultSuffix))
            {
                return s.Substring(0, s.Length - UrlVaultSuffix.Length);
            }

            return s;
        }

        /// <summary>
        /// The UriBuilder strips path, query and fragment, so the cookie is set for the server root
        /// only. All existing cookies are cleared first. The expiry is seconds since 1970 UTC plus
        /// one day. A refused cookie throws, and Navigate catches the exception.
        /// </summary>
        private void SetCookieGeko(string url)
        {
            var uriBuilder = new UriBuilder(url)
            {
                Path = string.Empty,
                Query = string.Empty,
                Fragment = string.Empty,
            };

            var timeSinceEpoch = DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1));
            var milliseconds = (long)(timeSinceEpoch + TimeSpan.FromDays(1)).TotalSeconds;

            Cookie.ClearCookies();
            if (!Cookie.SetCookie(uriBuilder.Uri.AbsoluteUri, CookieName, vault.GetSessionHandle(), false, false, false, milliseconds))
            {
                throw new ApplicationException("Can't set auth cookie for " + uriBuilder.Uri.AbsoluteUri + ".");
            }
        }

        /// <summary>
        /// Builds two checkable view items, an open button, a plain clone button and a popup for
        /// external clone actions. RefreshCloneMenu runs last because it raises property changes on
        /// both clone controls and needs them to exist.
        /// </summary>
        private void ConfigureHeader()
        {
            projectViewSettingsItem = new MenuItemViewModel
            {
                Header = Resources.Text_ProjectView,
                IsCheckable = true,
                Command = new RelayCommand<object>(DoShowProjectView)
            };

            classicViewSettingsItem = new MenuItemViewModel
            {
                Header = Resources.Text_ClassicView,
                IsCheckable = true,
                Command = new RelayCommand<object>(DoShowClassicView)
            };

            HeaderModel.SettingsMenuItems.Add(projectViewSettingsItem);
            HeaderModel.SettingsMenuItems.Add(classicViewSettingsItem);

            HeaderModel.AddActionButton(new HeaderButtonViewModel
            {
                Id = "Project.Open",
                Caption = Resources.Text_Open,
                Command = new RelayCommand<object>(DoOpen, IsVisibleOpenButton)
            });

            cloneButton = new HeaderButtonViewModel
            {
                Id = "Project.Clone",
                Caption = Resources.Text_MakeACopy,
                Command = new RelayCommand<object>(DoCloneProject, IsVisibleCloneButton)
            };
            
            HeaderModel.AddActionButton(cloneButton);

            cloneExtPopup = new HeaderPopupButtonViewModel
            {
                Id = "Project.ExtClone",
                Caption = Resources.Text_MakeACopy,
                Command = new SimpleCommand(ProjectCloneExtClickHandler, () => IsVisibleExtCloneButton(null))
            };
            HeaderModel.AddPopupButtonWithComand(cloneExtPopup);
            RefreshCloneMenu();
        }

        /// <summary>
        /// Clicking the popup rebuilds its menu only when the available workflow actions differ
        /// from the items already shown.
        /// </summary>
        private void ProjectCloneExtClickHandler()
        {
            RefreshIfNeededCloneMenu();
        }

        private void RefreshIfNeededCloneMenu()
        {
            if (IsRequiredRefreshCloneMenu())
            {
                RefreshCloneMenu();
            }
        }

        /// <summary>
        /// Returns true when actions exist but the popup is hidden or its item count differs, or
        /// when a caption is missing from the current headers. It also returns true when no actions
        /// exist but the popup is still shown. Captions are compared as a set, so a reordering
        /// alone does not trigger a rebuild.
        /// </summary>
        private bool IsRequiredRefreshCloneMenu()
        {
            rt_basic.IInterfaceList list = GetWorkflowCloneActionList();
            if (list != null && list.GetCount() > 0)
            {
                if (!showExtCloneButton || cloneExtPopup.ActionsMenu.Count != list.GetCount())
                {
                    return true;
                }
                int menuSize = cloneExtPopup.ActionsMenu.Count;
                HashSet<string> headers = new HashSet<string>();
                for (int i = 0; i < menuSize; i++)
                {
                    headers.Add(cloneExtPopup.ActionsMenu[i].Header);
                }
                for (int i = 0; i < menuSize; i++)
                {
                    var action = DXP.IExternalActionItemListHelper.GetActionItem(list, i);
                    if (!headers.Contains(action.GetCaption()))
                    {
                        return true;
                    }
                }
            } else if (showExtCloneButton) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// With actions present, it rebuilds the popup items, each capturing its own caption, and
        /// shows the popup. Otherwise it hides the popup. In both cases it re-raises IsVisible on
        /// both clone controls and refreshes the header buttons, because their visibility depends
        /// on showExtCloneButton.
        /// </summary>
        private void RefreshCloneMenu()
        {
            rt_basic.IInterfaceList list = GetWorkflowCloneActionList();
            if (list != null && list.GetCount() > 0)
            {
                cloneExtPopup.ActionsMenu.Clear();
                for (int i = 0, size = list.GetCount(); i < size; i++)
                {
                    var action = DXP.IExternalActionItemListHelper.GetActionItem(list, i);
                    var caption = action.GetCaption();

                    cloneExtPopup.ActionsMenu.Add(new MenuItemViewModel
                        {
                            Header = caption,
                            Command = new SimpleCommand(() => DoExtCloneProject(caption))
                        });
                }

                showExtCloneButton = true;
            }
            else
            {
                showExtCloneButton = false;
            }

            cloneButton.RaisePropertyChanged("IsVisible");
            cloneExtPopup.RaisePropertyChanged("IsVisible");
            HeaderModel.UpdateButtons(null);
        }

        /// <summary>
        /// When workflow clone actions exist, this button only refreshes the menu, which hides it
        /// in favour of the popup. Otherwise it clones the project locally, opens the copy in its
        /// working directory and broadcasts a notification.
        /// </summary>
        private void DoCloneProject(object obj)
        {
            if (IsExtCloneEnabled())
            {
                RefreshCloneMenu(); // always refresh
                return;
            }

            var projectManager = new ManageProject();
            var cloneProject = projectManager.CloneProject(currentProject);
            if (cloneProject != null)
            {
                DoOpen(null, cloneProject.Guid, cloneProject.WorkingCopyDir);
                var normalProjectNotification = new DXP.EDMNotification(3);
                DXP.GlobalVars.Client?.BroadcastNotification(normalProjectNotification);
            }
        }

        private bool IsExtCloneEnabled()
        {
            var cloneActions = GetWorkflowCloneActionList();
            return cloneActions is {} && cloneActions.GetCount() > 0;
        }

        /// <summary>
        /// Finds the action by caption and sends its current index, for example
        /// Index=2|Source=CloneProject|ManagedProjectGUID=&lt;guid&gt;. If no caption matches
        /// because the list has changed, it rebuilds the menu instead.
        /// </summary>
        private void DoExtCloneProject(string caption)
        {
            var cloneActions = GetWorkflowCloneActionList();
            if (cloneActions != null)
            {
                for (int i = 0, size = cloneActions.GetCount(); i < size; i++)
                {
                    var action = DXP.IExternalActionItemListHelper.GetActionItem(cloneActions, i);
                    if (caption == action.GetCaption())
                    {
                        var sb = new StringBuilder();
                        sb.Append("Index=").Append(i)
                            .Append("|Source=CloneProject")
                            .Append("|ManagedProjectGUID=").Append(currentProject);

                        DXP.Utils.MessageRouterSendCommandToModule("Workflow:CloneManagedProject", sb.ToString(), null);
                        return;
                    }
                }
            }

            RefreshCloneMenu();
        }

        /// <summary>
        /// The action list is read fresh on each call, so every caller sees the current workflow
        /// actions.
        /// </summary>
        private rt_basic.IInterfaceList GetWorkflowCloneActionList()
        {
            return DXP.IGUIManagerHelper.GetActionListFromTree(DXP.IClientHelper.GetGUIManager(DXP.GlobalVars.Client), "MNManagedProjectCloneExternal");
        }

        private void DoOpen(object obj)
        {
            DoOpen(obj, currentProject, string.Empty);
        }

        /// <summary>
        /// Builds ampersand-separated parameters, adds WorkingCopyDir only when it is non-empty,
        /// sends the open command and then makes sure the comments viewer module is running.
        /// </summary>
        private void DoOpen(object obj, string projectGUID, string workingCopyDir)
        {
            var sb = new StringBuilder();
            sb.Append($"VaultGUID={vault.GetVaultGUID()}&ProjectGUID={projectGUID}");
            if (!string.IsNullOrEmpty(workingCopyDir))
            {
                sb.Append($"&WorkingCopyDir={workingCopyDir}");
            }
            sb.Append("&OpenedFrom=VaultExplorer");

            var commandParameters = sb.ToString();
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenProject_URL", ref commandParameters, null);


            ShowCommentsViewer();
        }

        /// <summary>
        /// The two view items are kept mutually exclusive by setting both checks on each switch.
        /// </summary>
        private void DoShowProjectView(object arg)
        {
            ShowMessage = false;
            classicViewSettingsItem.IsChecked = false;
            projectViewSettingsItem.IsChecked = true;
            // after setting IsChecked as CommandParameter update in OnMenuItemClicked callback in the MenuItemViewModel -> ExecuteCommand method reevaluate CanExecute -- this is a problem for advanced project states
            ShowProjectDetails = true;
        }

        private void DoShowClassicView(object arg)
        {
            classicViewSettingsItem.IsChecked = true;
            projectViewSettingsItem.IsChecked = false;
            ShowProjectDetails = false;
        }

        /// <summary>
        /// The open and clone buttons are hidden whenever the vault supports the
        /// VEProjectViewSupport feature. The plain clone button and the external clone popup are
        /// mutually exclusive through showExtCloneButton.
        /// </summary>
        private bool IsVisibleOpenButton(object stateDescriptor)
        {
            return vault != null && !vault.IsFeatureSupported(FeatureVEProjectViewSupport) && ShowProjectDetails;
        }

        private bool IsVisibleCloneButton(object stateDescriptor)
        {
            return vault != null && !vault.IsFeatureSupported(FeatureVEProjectViewSupport) && ShowProjectDetails && !showExtCloneButton;
        }

        private bool IsVisibleExtCloneButton(object stateDescriptor)
        {
            return vault != null && ShowProjectDetails && showExtCloneButton;
        }

        /// <summary>
        /// Does nothing if the module is already loaded. Otherwise it starts the module, and a
        /// failure to start is only logged.
        /// </summary>
        private void ShowCommentsViewer()
        {
            var commentsViewerModuleName = "Melnotro.CommentsViewer";
            if (DXP.IClientHelper.GetServerModuleByName(DXP.GlobalVars.Client, commentsViewerModuleName) != null)
            {
                return;
            }

            if (!DXP.GlobalVars.Client.StartServer(commentsViewerModuleName))
            {
                Logger.Debug("Failed to start Comments viewer");
                return;
            }

            DXP.IClientHelper.GetServerModuleByName(DXP.GlobalVars.Client, commentsViewerModuleName);
        }

        /// <summary>
        /// The base command set is always sent, and CmdHistory is appended only when project
        /// history is supported. Navigate joins the list with | into the Cmd query value.
        /// </summary>
        private List<string> GetSupportedDXPCommandList()
        {
            var commands = new List<string> { "CmdOpen", "CmdOpenInWeb", "CmdShare", "CmdClone", "CmdNavigate", "CmdDelete", "CmdChangeState", "CmdDownload" };

            if (IsProjectHistorySupported())
            {
                commands.Add("CmdHistory");
            }

            return commands;
        }

        /// <summary>
        /// Requires all three: a ProjectHistory server record, the DomainSpecificProjectHistory
        /// feature on the vault and the user's permission for the history feature. A null vault
        /// counts as unsupported.
        /// </summary>
        private bool IsProjectHistorySupported()
        {
            if (DXP.IClientHelper.GetServerRecordByName(DXP.GlobalVars.Client, "ProjectHistory") == null)
            {
                return false;
            }

            if (vault?.IsFeatureSupported("DomainSpecificProjectHistory") != true)
            {
                return false;
            }

            return EDP.Utils.GetDXPServerManager() is { } serverManager
                && DXP.IEDMS_DXPServerManagerHelper.GetUserInfo(serverManager) is { } serverUserInfo
                && serverUserInfo.FeatureAllowed("Melnotro_AFS_Project_History");
        }

        IFolderDetailsHeaderView IFolderDetailsHeaderViewOwner.HeaderView => HeaderModel;

    }
}
