/*
 * Drives one task provider's panel in two modes: Link attaches an existing task picked in a popup
 * search, and Create fills a form of field view models loaded from the provider. Switching Mode to
 * Create loads only the issue type selector. Choosing an issue type makes LoadPropertyDefinitions
 * rebuild the form with that type's fields. Both loaders bump propertyLoadVersion, so a field load
 * that finishes after a newer one has started drops its results and leaves the busy flag alone.
 * CanPostChanged is raised after every selection, value or load change, so the host can re-check
 * CanPost before calling Post.
 */
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.ViewModels.TaskProperties;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels.AnnotationProviders;

public class TaskProviderViewModel : NotifyPropertyChangedBase
{
    private readonly IProjectTasksProvider taskProvider;
    /// <summary>
    /// Used both as the search box watermark and as the text shown while no task is selected.
    /// </summary>
    private readonly string searchIssuesWatermark = "Select or search issues";
    private TaskCreateMode mode;
    private bool isBusyProcessing;
    private TaskSelectPropertyViewModel providerIssueTypes;
    /// <summary>
    /// Each load increments this. LoadPropertyDefinitions keeps its own copy and compares it after
    /// the await to tell whether it is still the latest load.
    /// </summary>
    private int propertyLoadVersion;

    public TaskProviderViewModel(IProjectTasksProvider taskProvider, TaskProvider providerType)
    {
        this.taskProvider = taskProvider;
        ProviderType = providerType;
        ProviderTasksSearchContext = new PopupSearchListContext<SearchItemModel>(SearchTasks, searchIssuesWatermark, searchIssuesWatermark);
        ProviderTasksSearchContext.SelectionChanged += ProviderTasksSearchContext_SelectionChanged;
        // Starts in Link mode, so nothing is loaded from the provider until the user switches to
        // Create.
        Mode = TaskCreateMode.Link;
    }

    private void ProviderTasksSearchContext_SelectionChanged(object sender, EventArgs e)
    {
        RaiseCanPostChanged();
    }

    public event EventHandler CanPostChanged;

    public TaskProvider ProviderType { get; }

    public TaskCreateMode[] TaskCreateModes => [TaskCreateMode.Create, TaskCreateMode.Link];

    public bool IsBusyProcessing
    {
        get => isBusyProcessing;
        set => Set(ref isBusyProcessing, value);
    }

    public int MaxCommentLength => taskProvider.MaxCommentLength;

    public PopupSearchListContext<SearchItemModel> ProviderTasksSearchContext { get; }

    public TaskCreateMode Mode
    {
        get => mode;
        set
        {
            Set(ref mode, value);
            if (mode == TaskCreateMode.Create)
            {
                // Runs without awaiting. Every switch into Create rebuilds the form from scratch,
                // so fields filled in earlier are dropped.
                AsyncTaskRunner.RunAsync(LoadProviderIssueTypes);
            }
            RaiseCanPostChanged();
        }
    }

    public ObservableCollectionEx<TaskPropertyBaseViewModel> PropertyDefinitions { get; } = new();

    private async Task LoadProviderIssueTypes()
    {
        // A field load still running for an earlier issue type is outdated now.
        propertyLoadVersion++;
        IsBusyProcessing = true;

        PropertyDefinitions.Clear();

        // Unsubscribe the old selector before dropping it, so a change on a stale instance can't
        // start another field load.
        if (providerIssueTypes != null)
        {
            providerIssueTypes.ValueChanged -= PropertyDefinition_ValueChanged;
            providerIssueTypes = null;
        }

        try
        {
            // Asks for definitions with an empty task id and no issue type, and keeps only the one
            // whose Id matches "IssueType". If there is none, the form stays empty, and CanPost in
            // Create then returns true once loading ends, because All over an empty list is true.
            PropertyDefinitionModel issueTypeDefinitionModel = (await taskProvider.GetTaskPropertyDefinitions(StrictIDFactory.Empty<AnnotationID>(), null))
                .FirstOrDefault(propertyDefinition => propertyDefinition.Id.SameText("IssueType"));

            if (issueTypeDefinitionModel != null)
            {
                providerIssueTypes = new TaskSelectPropertyViewModel(issueTypeDefinitionModel);

                AddPropertyDefinition(providerIssueTypes);
            }
        }
        finally
        {
            IsBusyProcessing = false;
            RaiseCanPostChanged();
        }
    }

    private void AddPropertyDefinition(TaskPropertyBaseViewModel taskPropertyViewModel)
    {
        PropertyDefinitions.Add(taskPropertyViewModel);
        taskPropertyViewModel.ValueChanged += PropertyDefinition_ValueChanged;
    }

    private async Task LoadPropertyDefinitions(AnnotationID taskId, string issueType = null)
    {
        int loadVersion = ++propertyLoadVersion;
        IsBusyProcessing = true;

        ClearPropertyDefinitions();
        // The current issue type selector is put back first, ahead of the new fields, and keeps
        // its chosen value. ClearPropertyDefinitions unsubscribed it, and AddPropertyDefinition
        // subscribes it again.
        AddPropertyDefinition(providerIssueTypes);

        try
        {
            var taskPropertyDefinitions = await taskProvider.GetTaskPropertyDefinitions(taskId, issueType);

            // A newer issue type choice has started its own load, so these fields are outdated.
            if (loadVersion != propertyLoadVersion)
            {
                return;
            }

            // The issue type is skipped because the selector is already present. CreateProperty
            // returns null for unsupported types, and those are dropped.
            foreach (var taskPropertyViewModel in taskPropertyDefinitions
                         .Where(item => !item.Id.SameText("IssueType"))
                         .Select(item => TaskProvidersFactory.CreateProperty(item, this))
                         .Where(item => item != null))
            {
                AddPropertyDefinition(taskPropertyViewModel);
            }
        }
        finally
        {
            // Only the latest load clears the busy flag, so an outdated load can't unlock posting
            // while a newer one is still running.
            if (loadVersion == propertyLoadVersion)
            {
                IsBusyProcessing = false;
            }
            RaiseCanPostChanged();
        }
    }

    private void PropertyDefinition_ValueChanged(object sender, PropertyDefinitionValueChangedEventArgs e)
    {
        if (e.PropertyId.SameText("IssueType"))
        {
            // The chosen option's id becomes the issue type for a fresh field load. It runs
            // without awaiting, and its version check handles quick successive choices.
            AsyncTaskRunner.RunAsync(() => LoadPropertyDefinitions(StrictIDFactory.Empty<AnnotationID>(), e.ValueId));
        }

        RaiseCanPostChanged();
    }

    /// <summary>
    /// Link needs a selected task. Create needs no load in progress and every field's IsValid to be
    /// true. Any other mode returns false.
    /// </summary>
    internal bool CanPost()
    {
        switch (Mode)
        {
        case TaskCreateMode.Link:
            return ProviderTasksSearchContext.SelectedItem != null;
        case TaskCreateMode.Create:
            return !IsBusyProcessing && PropertyDefinitions.All(item => item.IsValid);
        }

        return false;
    }

    /// <summary>
    /// Post sets the screenshot flag on the thread and then, depending on the mode, either adds a
    /// binding to the selected task or copies each field's adapter model under its property Id. Any
    /// other mode yields a completed task holding null.
    /// </summary>
    internal Task<CommentThread> Post(CommentThread commentThread, bool attachOriginalSnapshot)
    {
        commentThread.IncludeDesignScreenshotImage = attachOriginalSnapshot;

        switch (mode)
        {
        case TaskCreateMode.Link:
            TaskBindingModel binding = new TaskBindingModel
            {
                Source = ProviderType,
                Id = StrictIDFactory.ToStrictID<TaskID>(ProviderTasksSearchContext.SelectedItem.Id),
            };

            commentThread.Bindings.Add(binding);

            return taskProvider.CreateTaskThread(commentThread);

        case TaskCreateMode.Create:

            foreach (var propertyDefinition in PropertyDefinitions)
            {
                PropertyModel propertyModel = propertyDefinition.ToAdapterModel();
                commentThread.Properties.AddOrUpdate(propertyDefinition.Id, propertyModel);
            }

            return taskProvider.CreateTaskThread(commentThread);
        }

        return Task.FromResult<CommentThread>(null);
    }

    public Task<List<SearchItemModel>> SearchTasks(string query)
    {
        return taskProvider.SearchTasks(query);
    }

    public Task<List<UserProfileInfo>> SearchUsers(string query)
    {
        return taskProvider.SearchUsers(query);
    }

    /// <summary>
    /// Unsubscribing first means removed fields can no longer trigger loads or CanPostChanged.
    /// </summary>
    public void ClearPropertyDefinitions()
    {
        foreach (var propertyDefinition in PropertyDefinitions)
        {
            propertyDefinition.ValueChanged -= PropertyDefinition_ValueChanged;
        }

        PropertyDefinitions.Clear();
    }

    private void RaiseCanPostChanged()
    {
        CanPostChanged?.Invoke(this, EventArgs.Empty);
    }

    internal void LinkUserAccount()
    {
        taskProvider.AuthorizeUser();
    }
}
