/*
 * Backs a dialog in which the user picks preferred suppliers and part sources and ranks them.
 * UpdateFrom builds one ordered list from the allowed suppliers, the saved part-source selections
 * and newly found part sources, and numbers each Item's Priority from its position. Each Item
 * holds its owner, so editing one Priority reorders the shared Items list and renumbers every
 * item, and toggling Selected refreshes SelectedAll. ApplyTo writes the choices and order back to
 * the manager's options and reports whether anything differs from what was stored.
 */
using Melnotro.ActiveBOM.Server.Properties;
using Melnotro.ActiveBOM.Server.ViewModels;
using Melnotro.BOM;
using Melnotro.BOM.Catalog;
using Melnotro.BOM.Catalog.Contracts;
using Melnotro.BOM.Common.UI.Dialogs.Core;
using Melnotro.BOM.Common.UI.Utils;
using Melnotro.BOM.Factory;
using Melnotro.BOM.PartExtraData;
using Melnotro.BOM.SupplyChain;
using Melnotro.Controls.Wpf;
using Melnotro.Dxp;
using Melnotro.Edp.SupplyChain.Contracts.Dto.ExtraData;
using DevExpress.Xpf.Core.ModalDialog;
using DevExpress.Xpf.Core.Native;
using RT_ClientServerInterface;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;

namespace Melnotro.ActiveBOM.Server.Dialogs
{
    public class SuppliersSelectionDialogViewModel : DialogViewModelBase
    {
        public class Item : NotifyPropertyChangedBase
        {
            private readonly SuppliersSelectionDialogViewModel owner;
            private bool selected;
            private int priority;

            public Item(
                string displayName,
                SupplierListItemType type,
                PartSourceInfo partSource,
                SuppliersSelectionDialogViewModel owner,
                bool custom)
            {
                this.owner = owner;
                DisplayName = displayName;
                Type = type;
                PartSource = partSource;
                Custom = custom;
                // Only part-source rows get a type description; supplier rows leave it null.
                if (type == SupplierListItemType.PartSource)
                {
                    TypeDescription = Resources.CustomPartProvider;
                }
            }

            public String DisplayName { get; }
            public Int32 Priority
            {
                get => priority;
                // Priority is 1-based and valid from 1 to Items.Count, the range
                // AvailablePriorities offers; Insert throws outside that range. Example: with [A,
                // B, C], setting C to 1 removes C and inserts it at index 0, giving [C, A, B]
                // renumbered 1, 2, 3. Any manual reorder also turns UseSuppliersOrder on.
                set
                {
                    priority = value;

                    owner.UseSuppliersOrder = true;

                    owner.Items.Remove(this);
                    owner.Items.Insert(priority - 1, this);

                    for (var index = 0; index < owner.Items.Count; index++)
                    {
                        owner.Items[index].OnOrderChanged(index);
                    }
                }
            }
            public SupplierListItemType Type { get; }
            public String TypeDescription { get; }

            public PartSourceInfo PartSource { get; }

            public Boolean Selected
            {
                get => selected;
                set
                {
                    Set(ref selected, value);
                    // Lets the owner raise a change for SelectedAll, which depends on every item.
                    owner.OnItemSelectionChanged();
                }
            }

            public Boolean Custom { get; }

            /// <summary>
            /// Sets the field directly instead of going through the Priority setter, which would
            /// move the item again while the list is being renumbered.
            /// </summary>
            public void OnOrderChanged(Int32 newZeroBasedPosition)
            {
                priority = newZeroBasedPosition + 1;
                OnPropertyChanged(nameof(Priority));
            }
        }

        public override String Title { get; } = Resources.ProjectPartProvidersPreferences;

        private Item selectedItem;
        private Boolean useSuppliersOrder;

        public SuppliersSelectionDialogViewModel(BillOfMaterials bom)
        {
            Items = new ObservableCollectionEx<Item>();

            AvailablePriorities = new ObservableCollection<Int32>();
            OpenPartProvidersPreferencesCommand = new DevExpress.Mvvm.DelegateCommand(() =>
            {
                OpenPerferences(DXP.GlobalVars.Client, "IntegratedLibrary", "Parts Providers");
            });
            // Runs last because it fills the Items and AvailablePriorities collections created
            // above.
            UpdateFrom(bom.Manager);
        }

        #region Public properties

        public ObservableCollectionEx<Item> Items { get; }
        public Boolean SelectedAll
        {
            // An empty list reads as not all selected; setting the value writes each item, and
            // each item raises its own notifications.
            get => Items.Any() && Items.All(i => i.Selected);
            set => Items.ForEach(i => i.Selected = value);
        }
        public Item SelectedItem
        {
            get => selectedItem;
            set => Set(ref selectedItem, value);
        }

        public Boolean SelectionEnabled { get; } = true;
        public Boolean UseSuppliersOrder
        {
            get => useSuppliersOrder;
            set => Set(ref useSuppliersOrder, value);
        }




        public Boolean ApplyTo(BillOfMaterials bom)
        {
            // The flag is written back every time; this comparison only feeds the return value.
            var settingsChanged = UseSuppliersOrder != bom.Manager.Options.FavoriteSuppliers.UseSupplierOrder;

            bom.Manager.Options.FavoriteSuppliers.UseSupplierOrder = UseSuppliersOrder;

            // Only selected suppliers are stored, by name and in list order, so their order
            // becomes the saved supplier preference.
            var newSuppliers = Items
                .Where(item => item.Type == SupplierListItemType.Supplier)
                .Where(i => i.Selected)
                .Select(i => i.DisplayName)
                .ToList();
            settingsChanged = settingsChanged || !newSuppliers.SequenceEqual(bom.Manager.Options.FavoriteSuppliers.Suppliers);
            bom.Manager.Options.FavoriteSuppliers.Suppliers = newSuppliers;
            var newPartSources = new List<PartSourceSelection>();
            for (var index = 0; index < Items.Count; index++)
            {
                var item = Items[index];
                if (item.Type == SupplierListItemType.PartSource && item.PartSource != null)
                {
                    // The position stored is the item's index in the whole list plus one, so
                    // supplier rows above a part source raise its number.
                    var newSelection = new PartSourceSelection(item.PartSource, item.Selected, index + 1);
                    newPartSources.Add(newSelection);
                }
            }

            // Saved part sources that are no longer listed are added at the end, so their settings
            // survive while the source is unavailable.
            foreach (var previouslyKnowPartSource in bom.Manager.Options.FavoriteSuppliers.PartSources)
            {
                if (!newPartSources.Any(newItem => previouslyKnowPartSource.PartSource.IsSameAs(newItem.PartSource)))
                {
                    newPartSources.Add(previouslyKnowPartSource);
                }
            }

            settingsChanged = settingsChanged || !newPartSources.SequenceEqual(bom.Manager.Options.FavoriteSuppliers.PartSources);
            bom.Manager.Options.FavoriteSuppliers.PartSources = newPartSources;

            // True when the order flag, the supplier list or the part-source list differs from
            // what was stored.
            return settingsChanged;
        }

        public ObservableCollection<Int32> AvailablePriorities { get; }

        public ICommand OpenPartProvidersPreferencesCommand { get; }

        #endregion

        protected override Boolean Validate(out String failReason)
        {
            failReason = null;

            if (!Items.Any(i => i.Selected))
            {
                failReason = "At least one supplier must be selected.";
            }

            return failReason is null;
        }


        private static void OpenPerferences(IClient client, string server, String pageName)
        {
            // If the client does not implement IProcessLauncher nothing is sent; otherwise the
            // command line is sent together with its length and the current view.
            var linker = client as IProcessLauncher;
            string commandLine = $"Server={server}|PageName={pageName}";

            if (linker == null)
                return;

            linker.SendMessage(new StringBuilder("Client:SetupPreferences"), new StringBuilder(commandLine),
                commandLine.Length, client.GetCurrentView());
        }

        private void OnItemSelectionChanged()
        {
            OnPropertyChanged(nameof(SelectedAll));
        }


        private void UpdateFrom(IActiveBomManager manager)
        {
            var selectedSuppliers = manager.Options.FavoriteSuppliers.Suppliers.ToList();
            var selectedPartSources = manager.Options.FavoriteSuppliers.PartSources.ToList();
            // When there are no saved suppliers and no saved part sources, every supplier starts
            // selected.
            var noPartSourcePreferencesAvailable = !selectedSuppliers.Any() && !selectedPartSources.Any();

            // If the data manager or its provider list is null, no row is marked custom. Names are
            // compared case-insensitively.
            var customProviders = Melnotro.BOM.PartExtraData.Extensions.PartExtraDataManager?.CustomPricesProvidersUsed?.ToList();

            bool IsCustomPriceProvider(String supplierDisplayName)
            {
                return customProviders?.Any(provider => String.Equals(supplierDisplayName,
                    provider.Name,
                    StringComparison.OrdinalIgnoreCase)) ?? false;
            }

            // Saved suppliers come first, in saved order. IndexOf gives -1 for the rest, which
            // OrIf turns into Int32.MaxValue, and because OrderBy is stable those suppliers keep
            // their AllowedSuppliers order at the end.
            var supplierItems = manager.AllowedSuppliers
                .Select(s => new Item(s, SupplierListItemType.Supplier, null, this, IsCustomPriceProvider(s))
                {
                    Selected = selectedSuppliers.Contains(s) | noPartSourcePreferencesAvailable // if user hasn't selected any suppliers, select them all
                })
                .OrderBy(i => selectedSuppliers.IndexOf(i.DisplayName).OrIf(index => index < 0, Int32.MaxValue))
                .ToList();

            var allItems = new List<Item>();
            allItems.AddRange(supplierItems);
            var allPartSources = manager.Repository.SupplierDataProvider
                .GetPartSources(false)
                .Where(partSource => partSource.Type != PartSourceType.MelnotroBuiltIn)
                .ToList();

            // Order overridden part sources according to the previously saved settings
            foreach (var saved in selectedPartSources.OrderBy(saved => saved.PriorityIndex))
            {
                // Saved selections whose source is not currently available are skipped here;
                // ApplyTo keeps them in the options.
                var listedElementIndex = allPartSources.FindIndex(available => saved.PartSource.IsSameAs(available));
                if (listedElementIndex >= 0)
                {
                    var item = new Item(saved.PartSource.Name,
                        SupplierListItemType.PartSource,
                        saved.PartSource,
                        this,
                        IsCustomPriceProvider(saved.PartSource.Name))
                    {
                        Selected = saved.Enabled
                    };
                    // The index is clamped to [0, Count]. Example: with [S1, S2], PriorityIndex 2
                    // inserts at 1, giving [S1, P, S2]; PriorityIndex 9 inserts at the end. Going
                    // in ascending PriorityIndex order fills the lower positions first.
                    var desiredIndex = Math.Min(allItems.Count, Math.Max(0, saved.PriorityIndex - 1));
                    allItems.Insert(desiredIndex, item);
                    // Removing each match leaves only the sources that have no saved selection for
                    // the loop below.
                    allPartSources.RemoveAt(listedElementIndex);
                }
            }

            // Attach newly appeared part sources in front of the list
            allPartSources.Reverse();
            // Inserting each at index 0 after the reverse keeps their original order: [N1, N2] is
            // reversed to [N2, N1] and ends up as [N1, N2, ...].
            foreach (var partSource in allPartSources)
            {
                // Note: attached items are selected by default
                var item = new Item(partSource.Name, SupplierListItemType.PartSource, partSource, this, IsCustomPriceProvider(partSource.Name)) { Selected = true };
                allItems.Insert(0, item);
            }

            // Numbers the priorities 1 to Count from the final positions; OnOrderChanged is used
            // so that UseSuppliersOrder is not turned on.
            for (var index = 0; index < allItems.Count; index++)
            {
                allItems[index].OnOrderChanged(index);
            }

            AvailablePriorities.Assign(Enumerable.Range(1, allItems.Count));
            Items.AssignBulk(allItems);
            UseSuppliersOrder = manager.Options.FavoriteSuppliers.UseSupplierOrder;
        }
    }
}
