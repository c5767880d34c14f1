using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DXP;
using Rt_EDMS;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// A virtual folder that lists tasks of the vault's task service: the tasks of its kind found on the
    /// current page (or all pages), each made a row by the subclass (rows it does not make are left out),
    /// the selection, and the stream of the selected task.
    /// </summary>
    public abstract class AbstractTasksFolderViewModel<T> : AbstractVirtualFolderViewModel where T : class
    {
        /// <summary>The tasks a page holds.</summary>
        protected const int PageSize = 100;

        private readonly TTaskType taskType;
        private T selectedItem;
        private bool showAllPages;
        private bool showFinished;
        private int pageNumber;

        protected AbstractTasksFolderViewModel(string pluginId, TTaskType taskType, string showFinishedText)
            : base(pluginId)
        {
            this.taskType = taskType;
            ShowFinishedText = showFinishedText;
        }

        public ObservableCollection<T> Items { get; } = new ObservableCollection<T>();

        public ObservableCollection<T> SelectedItems { get; } = new ObservableCollection<T>();

        public T SelectedItem
        {
            get => selectedItem;
            set => Set(ref selectedItem, value);
        }

        /// <summary>The caption of the header's box that shows the finished tasks too.</summary>
        public string ShowFinishedText { get; }

        public bool ShowFinished
        {
            get => showFinished;
            set => Set(ref showFinished, value);
        }

        public bool ShowAllPages
        {
            get => showAllPages;
            set => Set(ref showAllPages, value);
        }

        /// <summary>The page shown (from 0), unless all pages are.</summary>
        public int PageNumber
        {
            get => pageNumber;
            set => Set(ref pageNumber, value);
        }

        public TaskStreamsViewModel TaskStreamsModel { get; } = new TaskStreamsViewModel();

        /// <summary>The search parameters of the last list found; null before.</summary>
        protected IEDMS_TaskSearchParams SearchParams { get; private set; }

        protected IEDMS_TaskService VaultTaskService => Vault?.GetTaskService();

        public abstract T CreateNewItem(object nativeItem);

        /// <summary>The tasks found with the search parameters (the subclass adds its own to them).</summary>
        protected abstract bool TryGetTaskItems(ref IEDMS_TaskSearchParams searchParams, out rt_basic.IInterfaceList taskItems, out string errorMsg);

        protected bool TryGetTaskService(out IEDMS_TaskService taskService, bool showError)
        {
            taskService = Vault != null && Vault.TaskServiceIsAvailable() ? Vault.GetTaskService() : null;
            if (taskService == null && showError)
                UserInteractionService?.ShowErrorMessage(Properties.Resources.Text_TaskServiceNotAvailable);
            return taskService != null;
        }

        protected void ResetPageNumber() => PageNumber = 0;

        /// <summary>Lists the tasks now.</summary>
        protected void InternalRefresh() => FillItems(LoadTasks(out var error), error);

        /// <summary>Looks the tasks up on another thread, then lists them.</summary>
        protected async Task InternalRefreshAsync()
        {
            string error = null;
            var tasks = await Task.Run(() => LoadTasks(out error));
            FillItems(tasks, error);
        }

        private List<object> LoadTasks(out string error)
        {
            error = null;
            if (!IsAvailable || !TryGetTaskService(out var taskService, false))
                return null;

            var searchParams = taskService.CreateTaskSearchParams();
            searchParams.SetTaskType(taskType);
            searchParams.SetPage(ShowAllPages ? 0 : PageNumber, ShowAllPages ? 0 : PageSize);
            if (!TryGetTaskItems(ref searchParams, out var taskItems, out error))
                return null;

            SearchParams = searchParams;
            var tasks = new List<object>();
            for (int i = 0, count = taskItems?.GetCount() ?? 0; i < count; i++)
                tasks.Add(taskItems.Get(i));
            return tasks;
        }

        private void FillItems(List<object> tasks, string error)
        {
            Items.Clear();
            SelectedItems.Clear();
            foreach (var task in tasks ?? new List<object>())
            {
                var item = CreateNewItem(task);
                if (item != null)
                    Items.Add(item);
            }
            if (!string.IsNullOrEmpty(error))
                UserInteractionService?.ShowErrorMessage(error);
        }
    }
}
