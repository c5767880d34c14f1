/*
 * Presents one requirement and its verification progress. It builds child view models and menu
 * entries from the model's verification items. Status changes from those children go back through
 * a callback supplied by the owner, with IsBusyStatus raised while the callback runs. When the
 * item is selected it loads its comment threads from the data provider into WhereUsed, which two
 * filtered and sorted views split into comments and tasks. It also keeps the state of the
 * task-assignment popup: a user search, a comment, and an assign command that both of them enable.
 */
#region Using Directives

using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Classes.Utils;
using Melnotro.Requirements.Contracts.Helpers;
using Melnotro.Requirements.Contracts.ID;
using Melnotro.Requirements.Contracts.Interfaces;
using Melnotro.Requirements.Contracts.Logging;
using Melnotro.Requirements.Contracts.Models;
using Melnotro.Requirements.UI.Properties;
using Melnotro.Requirements.UI.Utils;
using Melnotro.Requirements.UI.Views.Controls;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

#endregion

namespace Melnotro.Requirements.UI.ViewModels;

public class RequirementItemViewModel : NotifyPropertyChangedBase
{
    #region Constansts

    /// <summary>
    /// Menu headers longer than this are cut to this many characters plus "...", and the full name
    /// goes into the tooltip; a 45-character name shows its first 30 characters followed by "...".
    /// </summary>
    private const int MenuItemHeaderMaxLength = 30;

    #endregion

    #region Fields

    private readonly IRequirementsDataProvider dataProvider;
    private readonly RequirementItemModel model;
    /// <summary>
    /// Owner-supplied callback, called with this requirement's Id and the verification item whose
    /// status is being changed.
    /// </summary>
    private readonly Func<RequirementID, RequirementVerificationItemModel, Task> statusAsync;
    private bool isSelected;
    private bool isBusyStatus;
    private bool showCreateTaskPopup;
    private string requirementsTaskComment;

    #endregion

    #region Constructors

    public static RequirementItemViewModel Create(IRequirementsDataProvider dataProvider, RequirementItemModel model, Func<RequirementID, RequirementVerificationItemModel, Task> statusAsync)
    {
        return new RequirementItemViewModel(dataProvider, model, statusAsync);
    }

    private RequirementItemViewModel(IRequirementsDataProvider dataProvider, RequirementItemModel model, Func<RequirementID, RequirementVerificationItemModel, Task> statusAsync)
    {
        this.dataProvider = dataProvider;
        this.model = model;
        this.statusAsync = statusAsync;

        // Both collections must exist before LoadVerificationItems runs at the end of the
        // constructor, because it fills them.
        VerificationItems = new ObservableCollectionEx<RequirementVerificationItemViewModel>();
        VerificationItemsMenu = new ObservableCollectionEx<MenuItem>();

        OpenItemCommand = new SimpleCommand(OpenItem);
        PlaceCommentCommand = new SimpleCommand(OnPlaceComment);
        AssignTaskCommand = new SimpleCommand(OnAssignTask, CanAssignTask);
        StartAssignTaskCommand = new SimpleCommand(() => ShowCreateTaskPopup = true);
        CancelAssignTaskCommand = new SimpleCommand(OnCancelAssignTask);
        OpenWhereUsedCommand = new RelayCommand<CommentThreadInfo>(OnOpenWhereUsed);

        UserSearchContext = new PopupSearchListContext<UserProfileInfo>(DoUserSearch, string.Empty, Strings.AssignToPlaceholder);
        // Picking or clearing a user re-evaluates whether the assign command can run.
        UserSearchContext.SelectionChanged += (s, e) => RaiseCanAssignChanged();

        WhereUsed = new();
        // Both views wrap the same WhereUsed collection and split it by IsTask, so each thread
        // shows in exactly one of them.
        WherePlaced = new ListCollectionView(WhereUsed) { Filter = WhereUsedCommentsFilter };
        // Sort keys are property names looked up on CommentThreadInfo items, so they must match
        // that type's property names.
        WherePlaced.SortDescriptions.Add(new("Number", System.ComponentModel.ListSortDirection.Ascending));
        WhereAssigned = new ListCollectionView(WhereUsed) { Filter = WhereUsedTasksFilter };
        WhereAssigned.SortDescriptions.Add(new("TaskHrid", System.ComponentModel.ListSortDirection.Ascending));

        LoadVerificationItems();
    }

    private void OnOpenWhereUsed(CommentThreadInfo commentThread)
    {
        dataProvider.ShowCommentThread(commentThread.ID);
    }

    private bool WhereUsedCommentsFilter(object commentThread)
    {
        return commentThread is CommentThreadInfo thread && !thread.IsTask;
    }

    private bool WhereUsedTasksFilter(object commentThread)
    {
        return commentThread is CommentThreadInfo thread && thread.IsTask;
    }

    #endregion

    #region Props

    public PopupSearchListContext<UserProfileInfo> UserSearchContext { get; }

    public string Title => model.Title;

    public string ItemHrid => model.Identifier;

    public string Description => model.Text;

    public long VerifiedItems => model.VerifiedItems;

    public long TotalItems => model.TotalItems;

    /// <summary>
    /// With zero items, HasItems is false while IsVerified below is true, since 0 == 0.
    /// </summary>
    public bool HasItems => TotalItems > 0;

    /// <summary>
    /// For example, 3 verified out of 5 gives "3/5".
    /// </summary>
    public string VerifyString => $"{VerifiedItems}/{TotalItems}";

    public bool IsVerified => VerifiedItems == TotalItems;

    public bool IsSelected
    {
        get => isSelected;
        set
        {
            Set(ref isSelected, value);
            // Where-used data is reloaded every time the item becomes selected. Deselecting keeps
            // the old list.
            if (isSelected)
                LoadWhereUsed();
        }
    }

    public bool IsBusyStatus
    {
        get => isBusyStatus;
        set => Set(ref isBusyStatus, value);
    }

    public ICommand OpenItemCommand { get; }

    public ObservableCollectionEx<MenuItem> VerificationItemsMenu { get; }

    public ObservableCollectionEx<RequirementVerificationItemViewModel> VerificationItems { get; }

    public ObservableCollectionEx<CommentThreadInfo> WhereUsed { get; }

    public ICollectionView WherePlaced { get; }

    public ICollectionView WhereAssigned { get; }
    #endregion

    #region Methods

    private MenuItem GetMenuItem(RequirementVerificationItemViewModel verificationItem)
    {
        var menuItem = new MenuItem()
        {
            ItemsSource = verificationItem.StatusesMenu,
            IsCheckable = false,
            Icon = null
        };

        // The index range [..30] keeps characters 0 to 29, which is why only names longer than the
        // limit are cut.
        if (verificationItem.Name.Length > MenuItemHeaderMaxLength)
        {
            menuItem.Header = verificationItem.Name[..MenuItemHeaderMaxLength] + "...";
            menuItem.ToolTip = verificationItem.Name;
        }
        else
            menuItem.Header = verificationItem.Name;

        return menuItem;
    }

    public bool ShowCreateTaskPopup
    {
        get => showCreateTaskPopup;
        set => Set(ref showCreateTaskPopup, value);
    }

    public string RequirementsTaskComment
    {
        get => requirementsTaskComment;
        // Each comment edit re-checks whether assign is allowed, just as a change of user
        // selection does.
        set => SetAndRun(ref requirementsTaskComment, value, RaiseCanAssignChanged);
    }

    public ICommand PlaceCommentCommand { get; }

    public ICommand AssignTaskCommand { get; }

    public ICommand StartAssignTaskCommand { get; }

    public ICommand CancelAssignTaskCommand { get; }

    public ICommand OpenWhereUsedCommand { get; }

    /// <summary>
    /// true if some of searchable fields contains <see cref="searchText"/>
    /// </summary>
    public bool ContainsText(string searchText)
    {
        // A null or empty search matches every item, so an empty search box filters nothing out.
        if (string.IsNullOrEmpty(searchText))
            return true;

        if (model.Title.ContainsIgnoreCase(searchText))
            return true;

        if (model.Text.ContainsIgnoreCase(searchText))
            return true;

        if (model.Identifier.ContainsIgnoreCase(searchText))
            return true;

        return false;
    }

    public RequirementItemModel GetModel()
    {
        return model;
    }

    /// <summary>
    /// The busy flag is cleared in finally even when the callback throws. Because of
    /// ConfigureAwait(false), that reset may run off the UI thread.
    /// </summary>
    private async Task StatusAsync(RequirementVerificationItemModel verificationItem)
    {
        try
        {
            IsBusyStatus = true;
            await statusAsync(model.Id, verificationItem).ConfigureAwait(false);
        }
        finally
        {
            IsBusyStatus = false;
        }
    }

    private void LoadVerificationItems()
    {
        // Changes are suppressed while the collections are replaced, so the explicit
        // RaisePropertyChanged calls are what update the bindings. The menu has to be built after
        // VerificationItems, because it is made from the new child view models.
        VerificationItems.ReplaceAllSuppressChangeEvents(
          model.VerificationItems.Select(item => RequirementVerificationItemViewModel.Create(item, StatusAsync)));

        RaisePropertyChanged(nameof(VerificationItems));
        VerificationItemsMenu.ReplaceAllSuppressChangeEvents(VerificationItems.Select(GetMenuItem));
        RaisePropertyChanged(nameof(VerificationItemsMenu));
    }

    internal void LoadWhereUsed()
    {
        WhereUsed.Clear();
        // A null result from the provider counts as empty, and unresolved threads are left out.
        var items = dataProvider.GetWhereUsed(model.Id).AsEmptyIfNull().Where(WhereUsedFilter).ToList();
        // The two views are refreshed only when something was added. An empty result leaves only
        // the Clear.
        if (items.Count > 0)
        {
            WhereUsed.AddRange(items);
            WherePlaced.Refresh();
            WhereAssigned.Refresh();
        }
    }

    private bool WhereUsedFilter(CommentThreadInfo commentThreadInfo)
    {
        return commentThreadInfo.ResolveStatus != ThreadResolveStatus.Unresolved;
    }

    /// <summary>
    /// Overwrites the counts and the verification list in the existing model instance, which is the
    /// same object GetModel returns. It then rebuilds the children and notifies for every derived
    /// property, because those read the model directly and raise nothing by themselves.
    /// </summary>
    internal void UpdateAfterStatus(RequirementItemModel itemModel)
    {
        model.TotalItems = itemModel.TotalItems;
        model.VerifiedItems = itemModel.VerifiedItems;
        model.VerificationItems.Clear();
        model.VerificationItems.AddRange(itemModel.VerificationItems);

        LoadVerificationItems();

        RaisePropertyChanged(nameof(TotalItems));
        RaisePropertyChanged(nameof(VerifiedItems));
        RaisePropertyChanged(nameof(VerifyString));
        RaisePropertyChanged(nameof(IsVerified));
        RaisePropertyChanged(nameof(HasItems));
    }

    private void OpenItem()
    {
        Analytics.TrackServerScopeFeature("Requirements", "ReqSysPortal.Navigate.FromLink");

        // Opens the requirement's URL in its original string form.
        ProcessHelper.SafeStartProcess(model.Url.OriginalString);
    }

    private void OnPlaceComment()
    {
        dataProvider.PlaceRequirementComment(model);
    }

    private bool CanAssignTask()
    {
        // Assigning needs both a selected user and a non-empty comment.
        return UserSearchContext.SelectedItem != null && !string.IsNullOrEmpty(RequirementsTaskComment);
    }

    private void OnAssignTask()
    {
        // SelectedItem is non-null here only because CanAssignTask guards the command.
        var userId = UserSearchContext.SelectedItem.GetUserID();
        dataProvider.CreateRequirementTask(model, userId, requirementsTaskComment);
        // A successful assign hides the popup but keeps the comment and the user selection. Only
        // cancel clears them.
        ShowCreateTaskPopup = false;
    }

    private void OnCancelAssignTask()
    {
        ShowCreateTaskPopup = false;
        RequirementsTaskComment = string.Empty;
        UserSearchContext.Reset();
    }

    private Task<List<UserProfileInfo>> DoUserSearch(string query)
    {
        return dataProvider.SearchUsers(query);
    }

    private void RaiseCanAssignChanged()
    {
        ((RelayCommand<object>)AssignTaskCommand).RaiseCanExecuteChanged();
    }

    #endregion
}
