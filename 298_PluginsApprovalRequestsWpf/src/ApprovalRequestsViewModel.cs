/*
 * Lists lifecycle approval tasks from the vault's task service as grid rows, and lets the user run
 * a task's forward or backward action on the selected row. The task query is narrowed in
 * TryGetTaskItems by the ShowFinished flag. Each native lifecycle request becomes an
 * ApprovalRequestsWrapper in CreateNewItem. Changing the selection points the task stream model at
 * the task and sends a vault notification carrying the task's item and latest revision. Toggling
 * ShowAllPages or ShowFinished resets paging and reloads. The popup and export paths run their own
 * vault lookups and block for up to WaitSeconds on each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Controls.Wpf.ColumnSettings;
using DXP;
using Plugins.ApprovalRequests.Wpf.Common;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Entities.SDK;
using VaultExplorer.Common.EventArguments;
using VaultExplorer.Common.Managers;
using VaultExplorer.Common.NotificationEntities;
using VaultExplorer.Common.Utils;
using VaultExplorer.Common.Wpf.Classes;
using VaultExplorer.Common.Wpf.Commands;
using VaultExplorer.Common.Wpf.Utils;
using VaultExplorer.Common.Wpf.ViewModels;
using Resources = Plugins.ApprovalRequests.Wpf.Properties.Resources;

namespace Plugins.ApprovalRequests.Wpf
{
    public class ApprovalRequestsViewModel : AbstractTasksFolderViewModel<ApprovalRequestsWrapper>
    {
        /// <summary>
        /// Field names passed to ApplyColumnsVisibility when state is set and after columns are
        /// reselected. Folder, ItemHrid, ProcessedAt and ProcessedBy from GetColumns are not in
        /// this list.
        /// </summary>
        private static readonly string[] defaultColumns = new[]
        {
            string.Empty, "RevisionHrid", "CreatedBy", "CreatedAt", "Status", "Transition", "Description",
            "ActionForward", "ActionBackward"
        };

        /// <summary>
        /// Timeout passed to every WaitUntilDone in this class, so each vault lookup can hold the
        /// calling thread this long.
        /// </summary>
        private const int WaitSeconds = 30;

        private System.Windows.Media.ImageSource image;
        /// <summary>
        /// The image is created on first read and then cached, so the choice between the header
        /// image and the smaller icon is fixed at that moment. Every wrapper built by CreateNewItem
        /// shares this one instance.
        /// </summary>
        public System.Windows.Media.ImageSource Image => image ?? (image = IsBigIconNeeded()
            ? WpfIcons.ConvertToWfpImage(Resources.VaultHeaderImage)
            : WpfIcons.ConvertToWfpImage(Resources.ApprovalRequests));

        protected sealed override string KeyColumnsSettingsForItems => "ApprovalRequest.GridView.VisibleColumns";

        public override bool IsVisible => IsAvailable;

        /// <summary>
        /// Both the task service and lifecycle approval permission are needed. The check runs again
        /// on each read, and IsVisible follows it directly.
        /// </summary>
        public override bool IsAvailable => Helpers.TaskServiceIsAvailable(Vault) && EDMS.LifecycleApprovalIsAllowed(Vault);

        public ICommand ContextMenuCommand { get; }
        public ICommand TaskActionCommand { get; }

        /// <summary>
        /// Columns is keyed by FieldName, and ToDictionary throws on a duplicate key, so every
        /// entry yielded by GetColumns needs a distinct field name.
        /// </summary>
        public ApprovalRequestsViewModel(string pluginId) : base(pluginId,
            TTaskType.TTaskType_LifecycleApproval, Resources.Text_ShowApprovedRequests)
        {
            Columns = GetColumns().ToDictionary(column => column.FieldName, column => column);
            ContextMenuCommand = new GridEventCommand(DoShowContextMenu);
            TaskActionCommand = new RelayCommand<string>(TaskActionExecute);

            ShowAllPages = false;
            ShowFinished = false;
        }

        public override void Execute(object arg)
        {
            InternalRefresh();
            OnUpdated();
        }

        /// <summary>
        /// Refresh works the same way as Execute and ignores isPaging. Initialize, by contrast,
        /// reloads without calling OnUpdated.
        /// </summary>
        public override void Refresh(bool isPaging = false)
        {
            InternalRefresh();
            OnUpdated();
        }

        public override void Initialize(IEDMS_Vault vault, object arg)
        {
            InternalRefresh();
        }

        /// <summary>
        /// Returns null for any object that is not an IEDMS_TaskLifeCycleRequestExt.
        /// </summary>
        public override ApprovalRequestsWrapper CreateNewItem(object nativeItem)
        {
            ApprovalRequestsWrapper newItem = null;
            if (nativeItem is IEDMS_TaskLifeCycleRequestExt native)
            {
                newItem = new ApprovalRequestsWrapper(native);
                newItem.Image = Image;
            }
            return newItem;
        }

        /// <summary>
        /// Yields twelve columns, all visible at first, with VisibleIndex running 0 to 11 in yield
        /// order. Each enumeration creates fresh instances.
        /// </summary>
        private static IEnumerable<ColumnVisibilityViewModel> GetColumns()
        {
            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_Folder,
                FieldName = nameof(ApprovalRequestsWrapper.Folder),
                Visible = true,
                VisibleIndex = 0
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_Item,
                FieldName = nameof(ApprovalRequestsWrapper.ItemHrid),
                Visible = true,
                VisibleIndex = 1
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_ItemRevision,
                FieldName = nameof(ApprovalRequestsWrapper.RevisionHrid),
                Visible = true,
                VisibleIndex = 2
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_ProcessedAt,
                FieldName = nameof(ApprovalRequestsWrapper.ProcessedAt),
                Visible = true,
                VisibleIndex = 3
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_ProcessedBy,
                FieldName = nameof(ApprovalRequestsWrapper.ProcessedBy),
                Visible = true,
                VisibleIndex = 4
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_RequestedBy,
                FieldName = nameof(ApprovalRequestsWrapper.CreatedBy),
                Visible = true,
                VisibleIndex = 5
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_RequestedAt,
                FieldName = nameof(ApprovalRequestsWrapper.CreatedAt),
                Visible = true,
                VisibleIndex = 6
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_Status,
                FieldName = nameof(ApprovalRequestsWrapper.Status),
                Visible = true,
                VisibleIndex = 7
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_Transition,
                FieldName = nameof(ApprovalRequestsWrapper.Transition),
                Visible = true,
                VisibleIndex = 8
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_RequestNote,
                FieldName = nameof(ApprovalRequestsWrapper.Description),
                Visible = true,
                VisibleIndex = 9
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_ActionForward,
                FieldName = nameof(ApprovalRequestsWrapper.ActionForward),
                Visible = true,
                VisibleIndex = 10
            };

            yield return new ColumnVisibilityViewModel
            {
                Header = Resources.GridColumn_ActionBackward,
                FieldName = nameof(ApprovalRequestsWrapper.ActionBackward),
                Visible = true,
                VisibleIndex = 11
            };
        }

        /// <summary>
        /// Used by the export to keep only data columns: entries with a blank field name and the
        /// two action columns are dropped.
        /// </summary>
        private static bool IsNotActionColumn(ColumnVisibilityViewModel column)
        {
            return !string.IsNullOrWhiteSpace(column.FieldName) &&
                   column.FieldName != nameof(ApprovalRequestsWrapper.ActionForward) &&
                   column.FieldName != nameof(ApprovalRequestsWrapper.ActionBackward);
        }

        /// <summary>
        /// The text is mapped to an action kind and run on the selected task, whose value is null
        /// when nothing is selected. The list reloads only if the action succeeds, but any
        /// non-empty error message is shown whether or not it succeeded.
        /// </summary>
        private void TaskActionExecute(string actionKindText)
        {
            var errorMsg = string.Empty;
            var actionKind = ActionTypeHelper.GetActionKind(actionKindText);
            if (VaultTaskService.ExecuteTaskAction(SelectedItem?.Task, actionKind, out errorMsg))
            {
                DoUpdate();
            }
            if (!string.IsNullOrEmpty(errorMsg))
            {
                UserInteractionService.ShowErrorMessage(Resources.Text_TaskActionExecuteFailed, errorMsg);
            }
        }

        /// <summary>
        /// The &amp;&amp; chain short-circuits, so GetSuccess and GetCount are never called on a
        /// null result. Callers rely on this check before reading element 0 of both the items list
        /// and the revisions list.
        /// </summary>
        private bool IsItemResultValid(IULB_ItemsResult itemResult)
        {
            return IEDM_AsyncBasicResultHelper.GetResult(itemResult) != null &&
                IEDM_AsyncBasicResultHelper.GetResult(itemResult).GetSuccess() &&
                IULB_ItemsResultHelper.GetItemRevisions(itemResult) != null &&
                IULB_ItemsResultHelper.GetItemRevisions(itemResult).GetCount() > 0 &&
                IULB_ItemsResultHelper.GetItems(itemResult).GetCount() > 0;
        }

        /// <summary>
        /// Item and revision may be null when the caller's lookup failed; the notification is sent
        /// anyway, with its context cleared.
        /// </summary>
        private void ProcessNotification(IEDMS_Vault vault, IULB_Item item, IULB_ItemRevision revision)
        {
            var notification = NotificationManager.Instance.CreateNotification(NotificationTypes.NotificationTypes_Vault);
            notification.VaultNotification.Item = item;
            notification.VaultNotification.Vault = vault;
            notification.VaultNotification.Revision = revision;
            notification.VaultNotification.Context = null;
            NotificationManager.Instance.SendNotification(notification);
        }

        /// <summary>
        /// Resets to the first page before reloading, so a filter change never leaves the view on a
        /// page that may no longer exist.
        /// </summary>
        private void DoUpdate(bool selectVirtualFolder = false)
        {
            ResetPageNumber();

            InternalRefresh();
            OnUpdated(false, selectVirtualFolder);
        }

        /// <summary>
        /// A null selection sets the stream model's task GUID to null, and the broadcast that
        /// follows then sends nothing.
        /// </summary>
        private void LoadTasks(ApprovalRequestsWrapper value)
        {
            TaskStreamsModel.TaskGuid = value?.Guid;

            BroadcastTaskNotification(value);
        }

        /// <summary>
        /// The base handler runs first. For example, toggling ShowFinished on leads to DoUpdate,
        /// which resets paging and reloads with the Complete state added in TryGetTaskItems.
        /// </summary>
        protected sealed override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            switch (propertyName)
            {
                case nameof(SelectedItem):
                    LoadTasks(SelectedItem);
                    break;
                case nameof(ShowAllPages):
                case nameof(ShowFinished):
                    DoUpdate();
                    break;
            }
        }

        /// <summary>
        /// Items are cleared and the default columns reapplied before the asynchronous reload.
        /// OnUpdated runs only after that reload completes, while control returns to the caller at
        /// the await.
        /// </summary>
        protected override async void SetStateImpl(IEDMS_Vault vault, object arg)
        {
            ResetPageNumber();

            Items.Clear();
            ApplyColumnsVisibility(defaultColumns);
            await InternalRefreshAsync();
            OnUpdated();
        }

        protected override void SelectColumnsImpl()
        {
            base.SelectColumnsImpl();
            ApplyColumnsVisibility(defaultColumns);
        }

        /// <summary>
        /// Returns false when the selection yields no items result. Otherwise it builds a folder
        /// with a fixed GUID and HRID and adds a menu entry for each non-empty action. For example,
        /// forward text "Approve", transition "Released" and revision "A.1" give the label "Approve
        /// Released (A.1)". A navigate-to entry for the item's HRID follows.
        /// </summary>
        protected sealed override bool TrySetupExportDataPopup(IEDesignData_VaultAspectItemsPopup popup,
            out IULB_Folder folder, out IInterfaceList items, out IInterfaceList revisions)
        {
            folder = null;
            items = revisions = null;
            var itemsResult = GetItemsResultFromSelectedNodes();
            if (itemsResult == null)
            {
                return false;
            }

            // A non-null itemsResult means SelectedItem had a non-empty ItemHrid, so item is not
            // null here.
            var item = SelectedItem;
            items = IULB_ItemsResultHelper.GetItems(itemsResult);
            revisions = IULB_ItemsResultHelper.GetItemRevisions(itemsResult);
            folder = IEDMS_VaultHelper.CreateFolder(Vault);
            folder.SetGUID("49E78819-75D2-411B-AFA4-61BE416BD246");
            folder.SetHRID("Approval Requests");

            var actionForward = item.ActionForward;
            var actionBackward = item.ActionBackward;
            if (!string.IsNullOrEmpty(actionForward))
            {
                popup.AddMenuItem(new MenuItemAdapter(
                    $"{actionForward} {item.Transition} ({item.RevisionHrid})", MenuItemTaskActionForward));
            }

            if (!string.IsNullOrEmpty(actionBackward))
            {
                popup.AddMenuItem(new MenuItemAdapter(
                    $"{actionBackward} {item.Transition} ({item.RevisionHrid})", MenuItemTaskActionBackward));
            }

            AddNavigateToMenuItemToPopup(popup, item.ItemHrid);

            return true;
        }

        /// <summary>
        /// With no selection, every output is an empty string and the method returns false. The
        /// revision ID is taken from the task's object GUID.
        /// </summary>
        protected override bool GetItemNavigateToIDs(out string vaultID, out string itemID, out string revisionID)
        {
            vaultID = itemID = revisionID = string.Empty;
            if (SelectedItem is null)
            {
                return false;
            }

            vaultID = Vault.GetVaultGUID();
            itemID = SelectedItem.ItemHrid;
            revisionID = SelectedItem.Task.GetObjectGUID();

            return true;
        }

        /// <summary>
        /// The action text is read from whatever row is selected when the menu item is clicked.
        /// </summary>
        private void MenuItemTaskActionForward(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                TaskActionExecute(SelectedItem.ActionForward);
            }
        }

        private void MenuItemTaskActionBackward(object sender, EventArgs e)
        {
            if (SelectedItem != null)
            {
                TaskActionExecute(SelectedItem.ActionBackward);
            }
        }

        /// <summary>
        /// Builds a header-to-visibility map, where Visible.ToString() gives "True" or "False",
        /// from the non-action columns. The ordering uses the default comparer of the column view
        /// models themselves.
        /// </summary>
        protected override IEDMS_GridDataProvider CreateAndInitExportDataProvider()
        {
            var columns = new DictionaryWideString();
            foreach (var column in Columns.Select(i => i.Value).
                         Where(IsNotActionColumn).OrderBy(c => c))
            {
                IEDMS_DictionaryWideStringHelper.NewPair(columns, column.Header, column.Visible.ToString(), out _);
            }
            var gridDataProvider = new GridViewDataProvider();
            gridDataProvider.OnGetData += OnLoadExportedData;
            gridDataProvider.SetColumns(columns);
            return gridDataProvider;
        }

        /// <summary>
        /// Nothing is exported without search parameters or a processor. Items is copied to an
        /// array at call time and handed to LoadData.
        /// </summary>
        private void OnLoadExportedData(List<string> columns, EventHandler<DataSourceEventArgs> dataProcessor)
        {
            if (SearchParams is null || dataProcessor is null)
            {
                return;
            }
            var exportDataProvider = new ExportDataProvider(dataProcessor);
            var items = Items.ToArray();
            exportDataProvider.LoadData(columns, items);
        }

        /// <summary>
        /// Joins the item GUIDs of all selected tasks with '|'; two selections give "g1|g2", and an
        /// empty selection gives an empty string.
        /// </summary>
        private string GetGuidsOfSelectedItems()
        {
            return string.Join("|", SelectedItems.Select(item => item.Task.GetItemGUID()));
        }

        /// <summary>
        /// First loads every selected item by GUID, then loads the focused row's item by HRID. If
        /// that second result passes IsItemResultValid, its first item and revision are inserted at
        /// index 0 of the GUID result so they lead both lists. Returns null when the focused row
        /// lacks an item HRID or a revision HRID.
        /// </summary>
        private IULB_ItemsResult GetItemsResultFromSelectedNodes()
        {
            string itemId = SelectedItem?.ItemHrid;
            string itemRevision = SelectedItem?.RevisionHrid;
            if (string.IsNullOrEmpty(itemId) || string.IsNullOrEmpty(itemRevision))
            {
                return null;
            }

            var vaultFlagSet = new TEDMS_VaultFlagSet(TEDMS_VaultFlag.TEDMS_VaultFlag_BasicFlags);
            var getOptionSet = new TEDMS_GetOptionSet(TEDMS_GetOption.TEDMS_GetOption_MinimalDataNeeded);
            var itemsResultGuids = Vault.GetItemsByGUIDEx(GetGuidsOfSelectedItems(), getOptionSet, vaultFlagSet, null, null);
            itemsResultGuids.WaitUntilDone(WaitSeconds);
            var itemsResultId = Vault.GetItemsByHRID(itemId, getOptionSet, vaultFlagSet, null, null);
            itemsResultId.WaitUntilDone(WaitSeconds);
            if (IsItemResultValid(itemsResultId))
            {
                var item = IULB_ItemsResultHelper.GetItems(itemsResultId).Get(0) as IULB_Item;
                var revision = IULB_ItemsResultHelper.GetItemRevisions(itemsResultId).Get(0) as IULB_ItemRevision;
                if (item != null)
                {
                    IULB_ItemsResultHelper.GetItems(itemsResultGuids).Insert(0, item);
                }

                if (revision != null)
                {
                    IULB_ItemsResultHelper.GetItemRevisions(itemsResultGuids).Insert(0, revision);
                }
            }

            return itemsResultGuids;
        }

        /// <summary>
        /// Returns false with an empty error message when no task service is available. Incomplete
        /// tasks are always requested, and Complete is added only when ShowFinished is set. The
        /// state set is written into the caller's searchParams because it is passed by ref.
        /// </summary>
        protected override bool TryGetTaskItems(ref IEDMS_TaskSearchParams searchParams, out IInterfaceList taskItems, out string errorMsg)
        {
            taskItems = default;
            errorMsg = string.Empty;
            if (!TryGetTaskService(out var taskService, false))
            {
                return false;
            }

            TTaskStateTypeSet taskStateSet = new TTaskStateTypeSet(TTaskStateType.TTaskStateType_Incomplete);
            if (ShowFinished)
            {
                taskStateSet.Set(TTaskStateType.TTaskStateType_Complete);
            }
            searchParams.SetTaskStates(taskStateSet);
            return taskService.GetLifecycleTasks(out taskItems, out errorMsg, ref searchParams);
        }

        /// <summary>
        /// Runs only for a task whose vault exists and is enabled, and the lookup asks for the
        /// latest revision. If the item GUID is empty or the lookup is invalid, the notification is
        /// still sent with a null item and revision.
        /// </summary>
        private void BroadcastTaskNotification(ApprovalRequestsWrapper value)
        {
            var task = value?.Task;
            if (task != null && Vault != null && Vault.GetEnabled())
            {
                var itemGuid = task.GetItemGUID();
                IULB_ItemRevision revision = null;
                IULB_Item item = null;
                if (!string.IsNullOrEmpty(itemGuid))
                {
                    var itemResult = Vault.GetItemsByGUIDEx(itemGuid,
                        new TEDMS_GetOptionSet(default(TEDMS_GetOption), TEDMS_GetOption.TEDMS_GetOption_LoadLatestRevision),
                        new TEDMS_VaultFlagSet(), null, null);
                    itemResult.WaitUntilDone(WaitSeconds);

                    if (IsItemResultValid(itemResult))
                    {
                        revision = IULB_ItemsResultHelper.GetItemRevisions(itemResult).Get(0) as IULB_ItemRevision;
                        item = IULB_ItemsResultHelper.GetItems(itemResult).First() as IULB_Item;
                    }
                }
                ProcessNotification(Vault, item, revision);
            }
        }
    }
}
