/*
 * Builds the view model for one group of BOM checks. It takes the group's display name and turns
 * each given check into a CheckSettingsItemViewModel. Every child shares the settings storage and
 * the checks provider, and gets its allowance info by check id. The children are added to Items
 * sorted by the nested comparer.
 */
using Melnotro.GarneZa.Server.Common;
using Melnotro.GarneZa.Validation;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.ViewModels.Checking;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Validation;
using DevExpress.Mvvm;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Melnotro.GarneZa.Server.ViewModels.Checking
{
    public class CheckSettingsGroupViewModel : CheckSettingsAbstractItemViewModel
    {
        public CheckSettingsGroupViewModel(
            BomValidationSettingsStorage settings,
            IBomCheckGroup group,
            IEnumerable<IBomCheck> checks,
            GetBomCheckAllowanceDelegate getCheckVisible,
            IBomChecksProvider checksProvider)
        {
            DisplayName = group.DisplayName;

            var cmp = new CheckSettingsItemViewModelComparer();

            var childs = checks
                .Select(check => new CheckSettingsItemViewModel(check, settings, getCheckVisible(check.Id), checksProvider))
                .OrderBy(vm => vm, cmp);

            Items.AddRange(childs);
        }

        public string DisplayName { get; }

        private class CheckSettingsItemViewModelComparer : IComparer<CheckSettingsItemViewModel>
        {
            /// <summary>
            /// Places extra checks before built-in ones, then orders each part by DisplayName with
            /// culture-sensitive string.Compare. For example, an extra check named Z still comes
            /// before a built-in check named A.
            /// </summary>
            public int Compare(CheckSettingsItemViewModel x, CheckSettingsItemViewModel y)
            {
                if (x.IsExtraCheck && !y.IsExtraCheck)
                {
                    return -1;
                }
                if (!x.IsExtraCheck && y.IsExtraCheck)
                {
                    return 1;
                }
                return string.Compare(x.DisplayName, y.DisplayName);
            }
        }
    }
}
