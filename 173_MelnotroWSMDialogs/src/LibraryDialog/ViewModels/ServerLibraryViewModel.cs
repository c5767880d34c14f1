/*
 * Supplies the header, descriptions, title and feature list that the library dialog shows for a
 * server-hosted library, taking the server name from the login view model's workspace list. The
 * constructor subscribes to that model's property changes. Each replacement of the workspace list
 * re-raises the properties that depend on the name, so bound text updates. The feature list is
 * built lazily through a virtual method, which lets subclasses extend it before it is first read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

using Melnotro.Controls.Wpf;
using Melnotro.WSM.Dialogs.LibraryDialog.Enums;
using Melnotro.WSM.Dialogs.LibraryDialog.Helpers;
using Melnotro.WSM.Dialogs.LibraryDialog.Interfaces;
using Melnotro.WSM.Dialogs.Properties;

namespace Melnotro.WSM.Dialogs.LibraryDialog.ViewModels;

public class ServerLibraryViewModel : NotifyPropertyChangedBase, IBaseViewModel
{
    private bool visible;
    private ICommand command;
    private readonly ServerLoginViewModel serverLoginViewModel;
    private ICommand learnMoreCommand;

    private string ServerName
    {
        get
        {
            // Exactly one on-prem entry wins whether or not it is connected. Otherwise the first
            // connected entry of any type is used, and failing that a fallback text. With two
            // on-prem servers and a connected workspace named "A", the result is "A".
            List<IWorkspaceInfoViewModel> onPremServers = serverLoginViewModel.AvailableWorkSpaces.Where(workspaceInfo => workspaceInfo.LocationType == LocationType.OnPremServer).ToList();
            if (onPremServers.Count == 1)
                return onPremServers.First().WorkspaceName;

            IWorkspaceInfoViewModel connectedServer = serverLoginViewModel.AvailableWorkSpaces.FirstOrDefault(workspaceInfo => workspaceInfo.IsConnected);
            return connectedServer != null ? connectedServer.WorkspaceName : Resources.UnknownServerName;
        }
    }
    protected List<LibraryFeature> LibraryFeatureList { get; set; }

    public virtual bool IsValid => false;

    public virtual bool Visible
    {
        get => visible;
        set => Set(ref visible, value);
    }

    public virtual string Name => string.Format(Resources.ServerLibrary_Header, ServerName);
    
    public virtual string Description => Resources.ServerLibrary_Description;

    /// <summary>
    /// Three cases: already connected to an on-prem server; exactly one on-prem server available to
    /// connect to; or anything else, including none or several.
    /// </summary>
    public virtual string ServerDescription => ServerHelper.IsOnPremConnected 
        ? string.Format(Resources.OnPremConnected_Description, ServerName) 
        : serverLoginViewModel.IsOneOnPremServerAvailable
            ? string.Format(Resources.ConnectToSingleOnPrem_Description, ServerName)
            : string.Format(Resources.NoConnectionToMultipleOnPrem_Description, ServerName);

    public virtual string LearnMore => CommonHelper.GetProductInfoUrl("Melnotro365Library", "");

    public ICommand CreateLibraryCommand => command ?? (command = new SimpleCommand(
        () =>
        {
        }, () => false));

    public virtual string Title => ServerName;

    public virtual LocationType LocationType => LocationType.OnPremServer;

    public LibraryItemType LibraryItemType { get; set; }

    public virtual string F1HelpName => Resources.F1HelpName_Workspace;

    /// <summary>
    /// Raises only the properties that depend on the server name or the connection; Visible and the
    /// feature list are not re-announced.
    /// </summary>
    public void Refresh()
    {
        RaisePropertyChanged(nameof(Title));
        RaisePropertyChanged(nameof(Name));
        RaisePropertyChanged(nameof(Description));
        RaisePropertyChanged(nameof(ServerDescription));
    }

    public ServerLoginViewModel ServerLoginViewModel => serverLoginViewModel;

    public ServerLibraryViewModel(ServerLoginViewModel serverLoginViewModel)
    {
        this.serverLoginViewModel = serverLoginViewModel;
        serverLoginViewModel.PropertyChanged += ServerLoginViewModel_PropertyChanged;
        LibraryItemType = LibraryItemType.None;
    }

    private void ServerLoginViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Reacts only to a replaced workspace list; other changes on the login model are ignored
        // here.
        if (e.PropertyName == nameof(serverLoginViewModel.AvailableWorkSpaces))
            Refresh();
    }

    public ICommand LearnMoreCommand => learnMoreCommand ?? (learnMoreCommand = new SimpleCommand(
            () => CommonHelper.NavigateUrl(LearnMore)));

    protected virtual void CreateLibraryFeatureList()
    {
        LibraryFeatureList = new List<LibraryFeature>
        {
            new LibraryFeature(Resources.ServerFeatureText_CentralizedLibraryStorage, true),
            new LibraryFeature(Resources.ServerFeatureText_ModelReuse, true),
            new LibraryFeature(Resources.ServerFeatureText_SecuredVersionControl, true),
            new LibraryFeature(Resources.ServerFeatureText_LifecycleManagement, true),
            new LibraryFeature(Resources.ServerFeatureText_HistoryWithComparisonOfVersions, true),
            new LibraryFeature(Resources.ServerFeatureText_WhereUsed, true),
            new LibraryFeature(Resources.ServerFeatureText_ComponentTemplates, true),
            new LibraryFeature(Resources.ServerFeatureText_SupplyChainIntelligence, true),
            new LibraryFeature(Resources.ServerFeatureText_AdvancedParametricSearch, true),
        };
    }

    public List<LibraryFeature> LibraryFeatureTextList
    {
        get
        {
            // Built on the first read and reused afterwards, so later changes in server support
            // are not picked up by later reads.
            if (LibraryFeatureList == null)
                CreateLibraryFeatureList();
            return LibraryFeatureList;
        }
    }
}
