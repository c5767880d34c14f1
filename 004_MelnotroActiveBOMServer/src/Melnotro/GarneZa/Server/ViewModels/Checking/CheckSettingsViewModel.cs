/*
 * Backs the BOM check options editor with a private working copy of validation settings.
 * AssignFrom copies settings in and forces the item tree to rebuild. The rows then edit the copy
 * through their ReportMode, and ApplyTo copies it into a target storage, reporting whether
 * anything changed. The item tree holds one group view model per check group, produced by
 * ComposeItems. The reset command clears the copy only after the user confirms.
 */
using Melnotro.GarneZa.Server.Common;
using Melnotro.GarneZa.Validation;
using Melnotro.ActiveBOM.Server.Common;
using Melnotro.ActiveBOM.Server.ViewModels.Checking;
using Melnotro.ActiveBOM.Validation;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Validation;
using Melnotro.Controls.Wpf;
using DevExpress.Mvvm;
using DevExpress.Mvvm.Native;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.GarneZa.Server.ViewModels.Checking
{
    public class CheckSettingsViewModel : Melnotro.ActiveBOM.Server.Common.ViewModelBase
    {
        private readonly IBomChecksProvider checksProvider;

        private readonly GetBomCheckAllowanceDelegate getCheckAllowanceInfo;

        public CheckSettingsViewModel(
            IBomChecksProvider checksProvider,
            GetBomCheckAllowanceDelegate getCheckAllowanceInfo)
        {
            this.checksProvider = checksProvider;
            this.getCheckAllowanceInfo = getCheckAllowanceInfo ?? throw new ArgumentNullException(nameof(getCheckAllowanceInfo));

            // Edits land here, not in the caller's storage, until ApplyTo copies them out.
            SettingsStorage = new BomValidationSettingsStorage();

            Items = new SourcedCollection<CheckSettingsAbstractItemViewModel>(() =>
                ComposeItems());

            SetToDefaultsCommand = new DelegateCommand<object>(o =>
            {
                var res = Melnotro.Controls.Wpf.MessageBox.Show(
                    "Set BOM Checks options to default state?",
                    "BOM Checks options",
                    MessageBoxButton.OKCancel,
                    MessageBoxImage.Question
                );

                if (res != MessageBoxResult.OK)
                {
                    return;
                }

                // After the storage is cleared, raising the change event makes the view read each
                // row's ReportMode again from the reset storage.
                SettingsStorage.Clear();

                Items.RaiseChangedEvent();
            });
        }

        public BomValidationSettingsStorage SettingsStorage { get; }

        public SourcedCollection<CheckSettingsAbstractItemViewModel> Items { get; }

        public ICommand SetToDefaultsCommand { get; }

        public void AssignFrom(BomValidationSettingsStorage source)
        {
            SettingsStorage.AssignFrom(source, out _);

            Items.Update(forceUpdate: true);
        }

        /// <summary>
        /// Applies settings to <paramref name="target"/>.
        /// </summary>
        /// <param name="changed">Means at least one setting changed.</param>
        public void ApplyTo(BomValidationSettingsStorage target, out bool changed)
        {
            target.AssignFrom(SettingsStorage, out changed);
        }

        private IEnumerable<CheckSettingsAbstractItemViewModel> ComposeItems()
        {
            var checks = checksProvider.GetAllChecks();
            // The two fixed groups come first. Every other group that any check belongs to is
            // appended after them, in order of first appearance; Except drops the fixed ones and
            // any repeats.
            var groups = new List<IBomCheckGroup> { //Order to show groups on top
                    BomChecks.Group.ItemRelated,
                    BomChecks.Group.SupplyChainRelated
                };
            groups.AddRange(
                checks
                .Select(check => check.Group)
                .Distinct()
                .Except(groups));
            // Only checks for which IsAppliedDomainCheck is true are passed on. A group whose
            // checks are all filtered out still gets a group view model, with no items.
            return groups.Select(g => 
                new CheckSettingsGroupViewModel(
                    SettingsStorage,
                    g,
                    checks.Where(ch => ch.IsAppliedDomainCheck() && ch.Group == g),
                    getCheckAllowanceInfo,
                    checksProvider));
        }
    }
}
