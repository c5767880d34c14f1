/*
 * Builds the context-menu entry for a single requirement verification item. The entry has a header
 * truncated to 30 characters and a submenu with one checkable item per status, in the order
 * notStarted, failed, skipped, verified. The submenu item that matches the item's current status
 * is checked. Each status item carries its enum value as CommandParameter for SetStatusCommand.
 * Picking one first writes the status into the shared IRequirementVerificationItemInfo and then
 * invokes the callback supplied at creation, which in RequirementItemViewModel sends that object
 * to the service.
 */
using Melnotro.Comments.Helpers;
using Melnotro.Controls.Wpf;
using Rt_Comments.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Comments.UI.Models
{
    using MenuItem = System.Windows.Controls.MenuItem;

    public class RequirementVerificationItemViewModel : NotifyPropertyChangedBase
    {
        /// <summary>
        /// Longer names are cut to this many characters plus "...". For example, a 45-character
        /// name shows its first 30 characters followed by "...", with the full name in the tooltip.
        /// </summary>
        private const int MenuItemHeaderMaxLength = 30;

        private readonly IRequirementVerificationItemInfo verificationItemInfo;

        private readonly System.Action<IRequirementVerificationItemInfo> setStatusAction;

        public static RequirementVerificationItemViewModel Create(IRequirementVerificationItemInfo verificationItemInfo, 
            System.Action<IRequirementVerificationItemInfo> setStatusAction)
        {
            return new RequirementVerificationItemViewModel(verificationItemInfo, setStatusAction);
        }

        /// <summary>
        /// This order is the order of the submenu items.
        /// </summary>
        private static TRequirementVerificationStatus[] statuses { get; } = new TRequirementVerificationStatus[]
        {
            TRequirementVerificationStatus.notStarted,
            TRequirementVerificationStatus.failed,
            TRequirementVerificationStatus.skipped,
            TRequirementVerificationStatus.verified
        };

        private RequirementVerificationItemViewModel(IRequirementVerificationItemInfo verificationItemInfo, System.Action<IRequirementVerificationItemInfo> setStatusAction)
        {
            this.verificationItemInfo = verificationItemInfo;
            this.setStatusAction = setStatusAction;
            SetStatusCommand = new RelayCommand<object>(OnSetStatus);
        }

        public ICommand SetStatusCommand { get; }

        public MenuItem GetMenuItem()
        {
            // Select is deferred, so new MenuItem objects are created each time WPF enumerates
            // ItemsSource.
            IEnumerable<MenuItem> menuItems = statuses.Select(GetStatusMenuItem);

            MenuItem result = new MenuItem()
            {
                ItemsSource = menuItems,
                IsCheckable = false,
                Icon = null,
            };

            // A null name is treated as empty, giving an empty header and no tooltip.
            string name = verificationItemInfo.GetName() ?? string.Empty;
            if (name.Length > MenuItemHeaderMaxLength)
            {
                result.Header = name.Substring(0, MenuItemHeaderMaxLength) + "...";
                result.ToolTip = name;
            }
            else
            {
                result.Header = name;
            }

            return result;
        }

        private MenuItem GetStatusMenuItem(TRequirementVerificationStatus status)
        {
            MenuItem result = new MenuItem()
            {
                Header = GetStatusName(status),
                CommandParameter = status,
                Command = SetStatusCommand,
                IsEnabled = verificationItemInfo.GetLastRunId() != null,
                IsCheckable = true,
                IsChecked = status == verificationItemInfo.GetStatus(),
                Icon = null,
            };

            return result;
        }

        private static string GetStatusName(TRequirementVerificationStatus status)
        {
            switch (status)
            {
                case TRequirementVerificationStatus.notStarted:
                    return Properties.Resources.VerificationNotSet;
                case TRequirementVerificationStatus.failed:
                    return Properties.Resources.VerificationNotVerified;
                case TRequirementVerificationStatus.skipped:
                    return Properties.Resources.VerificationSkipped;
                case TRequirementVerificationStatus.verified:
                    return Properties.Resources.VerificationVerified;
                default:
                    // Any enum value without a resource label falls back to its enum name.
                    return status.ToString();
            }
        }

        private void OnSetStatus(object statusParameter)
        {
            // Parameters that are not a TRequirementVerificationStatus, or a missing callback, are
            // ignored. In that case the info object is left untouched.
            if (this.setStatusAction != null && statusParameter is TRequirementVerificationStatus)
            {
                TRequirementVerificationStatus status = (TRequirementVerificationStatus)statusParameter;
                // The status is written into the info object before the callback, because the
                // callback passes this same object on.
                this.verificationItemInfo.SetStatus(status);

                this.setStatusAction(this.verificationItemInfo);
            }
        }
    }
}
