/*
 * View model for one linked requirement. It exposes the fields of the RequirementBindingModel with
 * null-safe defaults and builds a menu of verification items. Each menu entry comes from a
 * RequirementVerificationItemViewModel, which is given SetStatusAction as its callback. Choosing a
 * status calls the requirements service off the UI thread, copies the returned items and counts
 * back into the shared binding model, rebuilds the menu, and refreshes every bound property.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Helpers;
using Melnotro.Controls;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp.Classes;
using Rt_Comments.Interfaces;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Models
{
    public class RequirementItemViewModel : NotifyPropertyChangedBase
    {
        private readonly RequirementBindingModel data;
        private bool isBusyVerify;

        public static RequirementItemViewModel Create(RequirementBindingModel requirementBinding)
        {
            return new RequirementItemViewModel(requirementBinding);
        }

        public ObservableCollectionEx<MenuItem> VerificationItemsMenu { get; } = new ObservableCollectionEx<MenuItem>();

        public bool ShowVerificationItems { get; set; } = true;

        private RequirementItemViewModel(RequirementBindingModel requirementBinding)
        {
            data = requirementBinding;
            OpenRequirementItemCommand = new SimpleCommand(OpenItem);
        }

        public ICommand OpenRequirementItemCommand { get; }
        public string RequirementHrid => data?.RequirementHrid;
        public string Title => data?.Title;
        public string Description => data?.Description;
        public bool IsDeleted => data?.IsDeleted ?? false;
        public long TotalItemsCount => data?.TotalItemsCount ?? 0;
        public long VerifiedItemsCount => data?.VerifiedItemsCount ?? 0;
        /// <summary>
        /// Shows verified over total, e.g. 3 of 5 verified gives "3/5".
        /// </summary>
        public string VerificationStatusString => $@"{VerifiedItemsCount}/{TotalItemsCount}";
        public string ItemUrl => data?.Url ?? string.Empty;

        /// <summary>
        /// Also true at 0/0, which includes the case where data is null.
        /// </summary>
        public bool IsVerified => TotalItemsCount == VerifiedItemsCount;

        public bool IsBusyVerify
        {
            get => isBusyVerify;
            set => Set(ref isBusyVerify, value);
        }

        public bool IsVerificationEnabled => data?.IsLinked ?? false;

        /// <summary>
        /// Rebuilds the menu from scratch, with one submenu per entry in data.VerificationItems. It
        /// is called again after every status change so that check marks reflect the service's
        /// answer.
        /// </summary>
        public void UpdateVerificationItems()
        {
            VerificationItemsMenu.Clear();

            var menuItems = data.VerificationItems.Select(item => RequirementVerificationItemViewModel
                .Create(item, SetStatusAction)).Select(item => item.GetMenuItem());

            VerificationItemsMenu.AddRange(menuItems);
        }

        private async void SetStatusAction(IRequirementVerificationItemInfo verificationItem)
        {
            var requirementsService = DxpHelper.GetRequirementCommentService();
            if(requirementsService == null)
            {
                return;
            }

            // The busy flag is set only once a service exists. If the service is missing, the
            // method returns and the UI stays unchanged.
            IsBusyVerify = true;
            try
            {
                // The service call runs on a thread-pool thread, so the UI does not block. The
                // code after the await then writes into data and the menu collection.
                var result = await System.Threading.Tasks.Task.Run(() =>
                    requirementsService.SetVerificationStatus(data.RequirementId, verificationItem));

                // The model's item list is replaced wholesale by the service result, not merged.
                data.VerificationItems.Clear();
                var items = result.GetVerificationItems();
                for (int i = 0; i < items.GetCount(); i++)
                {
                    data.VerificationItems.Add(items.GetItem(i));
                }
                data.TotalItemsCount = result.GetTotalItemsCount();
                data.VerifiedItemsCount = result.GetVerifiedItemsCount();
            }
            finally
            {
                // This runs whether or not the service call succeeded. The menu is rebuilt from
                // whatever data now holds, and the busy flag is cleared.
                UpdateVerificationItems();
                IsBusyVerify = false;

                // A null property name tells bindings that every property changed, so counts,
                // status string and IsVerified all refresh.
                RaisePropertyChanged(null);
            }
        }

        private void OpenItem()
        {
            // With no URL, nothing is recorded or opened.
            if (string.IsNullOrEmpty(ItemUrl))
            {
                return;
            }
            Analytics.TrackServerScopeFeature("Requirements", "ReqSysPortal.Navigate.FromLink");
            Melnotro.Dxp.Classes.Utils.ProcessHelper.SafeStartProcess(ItemUrl);
        }
    }
}
