/*
 * Shows part request tasks from the vault's task service as grid rows, through the folder view
 * model's overrides for fetching tasks and building rows. The columns dictionary is built once
 * from a fixed list keyed by the rows' field names. Changing ShowFinished or ShowAllPages goes
 * back to the first page and reloads. A state switch clears the rows, reapplies column visibility
 * and reloads asynchronously before raising the update.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf.ColumnSettings;
using Rt_EDMS;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Utils;
using VaultExplorer.Common.Wpf.ViewModels;
using Resources = Plugins.PartRequests.Wpf.Properties.Resources;

namespace Plugins.PartRequests.Wpf
{
    /// <summary>
    /// Lists the vault's part requests (the task service's part request tasks, the open ones, with the
    /// closed ones when asked), each a row made of the task and its attributes.
    /// </summary>
    public class PartRequestViewModel : AbstractTasksFolderViewModel<PartRequestTaskItem>
    {
        /// <summary>
        /// The cached icon, created on first use by Image and shared by every row.
        /// </summary>
        private System.Windows.Media.ImageSource image;

        public PartRequestViewModel(string pluginId)
            : base(pluginId, TTaskType.TTaskType_PartRequest, Resources.Text_ShowClosedRequests)
        {
            // Keyed by field name, and ToDictionary throws if two columns share one.
            Columns = GetColumns().ToDictionary(column => column.FieldName, column => column);
        }

        /// <summary>The rows' icon, made once.</summary>
        public System.Windows.Media.ImageSource Image => image ?? (image = WpfIcons.ConvertToWfpImage(Resources.PartRequests));

        /// <summary>
        /// Available only when there is a vault and its task service reports itself available.
        /// </summary>
        public override bool IsAvailable => Vault != null && Vault.TaskServiceIsAvailable();

        protected sealed override string KeyColumnsSettingsForItems => "PartRequest.GridView.VisibleColumns";

        /// <summary>
        /// Ignores both arguments and reloads with the current filter and page.
        /// </summary>
        public override void Initialize(IEDMS_Vault vault, object arg) => InternalRefresh();

        public override void Refresh(bool isPaging = false)
        {
            // Reloads first, then raises the update with the paging flag.
            InternalRefresh();
            OnUpdated(isPaging);
        }

        protected override async void SetStateImpl(IEDMS_Vault vault, object arg)
        {
            // The page is reset and the rows emptied before the reload, so old rows are not shown
            // during it, and OnUpdated runs only once the reload has finished.
            ResetPageNumber();
            Items.Clear();
            ApplyColumnsVisibility(Columns.Keys);
            await InternalRefreshAsync();
            OnUpdated();
        }

        /// <summary>A row of a part request task (its attributes named as the row's fields); null for any other task.</summary>
        public override PartRequestTaskItem CreateNewItem(object nativeItem)
        {
            if (!(nativeItem is IEDMS_TaskExt task))
                return null;

            // Attributes are read by name, and a missing one reads as an empty string.
            var parameters = TaskAttributeUtils.GetAllTaskParameters(task);
            string Parameter(string name) => parameters.TryGetValue(name, out var value) ? value : string.Empty;
            // A missing or non-numeric RequestId gives 0.
            int.TryParse(Parameter(nameof(PartRequestTaskItem.RequestId)), out var requestId);
            // State takes the State attribute when it is set and the task's own status otherwise.
            return new PartRequestTaskItem
            {
                Guid = task.GetGUID(),
                Description = task.GetDescription(),
                CreatedBy = task.GetCreatedBy(),
                CreatedAt = task.GetCreatedAt(),
                Image = Image,
                RequestId = requestId,
                State = string.IsNullOrEmpty(Parameter(nameof(PartRequestTaskItem.State))) ? task.GetStatus() : Parameter(nameof(PartRequestTaskItem.State)),
                Assignee = Parameter(nameof(PartRequestTaskItem.Assignee)),
                RequiredToDate = Parameter(nameof(PartRequestTaskItem.RequiredToDate)),
                Manufacturer = Parameter(nameof(PartRequestTaskItem.Manufacturer)),
                ManufacturerPartNumbers = Parameter(nameof(PartRequestTaskItem.ManufacturerPartNumbers)),
                ComponentTypeGuid = Parameter(nameof(PartRequestTaskItem.ComponentTypeGuid)),
                ComponentTypeHrid = Parameter(nameof(PartRequestTaskItem.ComponentTypeHrid)),
            };
        }

        protected override bool TryGetTaskItems(ref IEDMS_TaskSearchParams searchParams, out rt_basic.IInterfaceList taskItems, out string errorMsg)
        {
            taskItems = null;
            errorMsg = string.Empty;
            // Without a task service this returns false with null items and an empty message.
            if (!TryGetTaskService(out var taskService, false))
                return false;

            // Incomplete tasks are always included, and complete ones are added when ShowFinished
            // is set.
            var states = new TTaskStateTypes(TTaskStateType.TTaskStateType_Incomplete);
            if (ShowFinished)
                states.Set(TTaskStateType.TTaskStateType_Complete);
            searchParams.SetTaskStates(states);
            return taskService.GetTasks(out taskItems, out errorMsg, ref searchParams);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Paging and filter changes start over at page one.
            if (propertyName == nameof(ShowAllPages) || propertyName == nameof(ShowFinished))
            {
                ResetPageNumber();
                InternalRefresh();
                OnUpdated();
            }
        }

        private static IEnumerable<ColumnVisibilityViewModel> GetColumns()
        {
            var columns = new[]
            {
                (Resources.Column_RequestId, nameof(PartRequestTaskItem.RequestId)),
                (Resources.Column_State, nameof(PartRequestTaskItem.State)),
                (Resources.Column_Assignee, nameof(PartRequestTaskItem.Assignee)),
                (Resources.Column_RequiredToDate, nameof(PartRequestTaskItem.RequiredToDate)),
                (Resources.Column_Manufacturer, nameof(PartRequestTaskItem.Manufacturer)),
                (Resources.Column_ManufacturerPartNumbers, nameof(PartRequestTaskItem.ManufacturerPartNumbers)),
                (Resources.Column_ComponentType, nameof(PartRequestTaskItem.ComponentTypeHrid)),
                (Resources.Column_Description, nameof(PartRequestTaskItem.Description)),
                (Resources.Column_CreatedBy, nameof(PartRequestTaskItem.CreatedBy)),
                (Resources.Column_CreatedAt, nameof(PartRequestTaskItem.CreatedAt)),
            };
            // Every column starts visible, in list order. The component type column shows the
            // Hrid, and ComponentTypeGuid gets no column.
            return columns.Select((column, index) => new ColumnVisibilityViewModel
            {
                Header = column.Item1,
                FieldName = column.Item2,
                Visible = true,
                VisibleIndex = index
            });
        }
    }
}
