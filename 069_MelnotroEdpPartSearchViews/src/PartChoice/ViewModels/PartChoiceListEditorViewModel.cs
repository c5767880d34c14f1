/*
 * Backs an editor for a list of part choices with Add and Remove commands. Add opens a modal
 * part-search dialog and turns each selected search result into a part choice. When custom-offer
 * merging is both supported and enabled, it first rewrites each result's supplier data. After
 * adding, it restarts dynamic-data loading for the list. Instances are built through the Create
 * factories, because ComponentParameters can only be set there and Add passes it to the dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice;
using Melnotro.Edp.PartSearch.Views.Common;
using Melnotro.Edp.PartSearch.Views.Dialogs;
using Melnotro.Edp.PartSearch.Views.Dialogs.ViewModels;
using Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels;
using DevExpress.Mvvm;

namespace Melnotro.Edp.PartSearch.Views.PartChoice.ViewModels
{
    using PartSearch.ViewModels.FoundPartsGrid;

    public class PartChoiceListEditorViewModel : NotifyPropertyChangedBase
    {
        #region Properties

        /// <summary>
        /// Resolved from the default service container on every access rather than cached, so each
        /// Add uses whichever dialog service is registered at that moment.
        /// </summary>
        private static IModalDialogService DialogService => ServiceContainer.Default.GetService<IModalDialogService>();

        private PartChoiceListViewModel_VaultBased partChoices;

        public PartChoiceListViewModel_VaultBased PartChoices
        {
            get => this.partChoices;
            set => this.Set(ref this.partChoices, value);
        }

        public ICommand AddCommand { get; }
        public ICommand RemoveCommand { get; }

        private IDictionary<string, string> ComponentParameters { get; set; }

        #endregion

        #region Constructor

        public PartChoiceListEditorViewModel()
        {
            this.AddCommand = new SimpleCommand(this.Add, this.CanAdd);
            this.RemoveCommand = new SimpleCommand(this.Remove, this.CanRemove);

            // Each new editor owns its own list instance, which is selectable by default. Both
            // Create overloads fill this instance instead of replacing it.
            this.PartChoices = new PartChoiceListViewModel_VaultBased
            {
                IsSelectable = true,
                UtmContent = "melnotro_designer_manufacturerlink"
            };
        }

        /// <summary>
        /// Copies the given items into the fresh list and keeps the constructor defaults, such as
        /// IsSelectable being true and the UTM content.
        /// </summary>
        public static PartChoiceListEditorViewModel Create(IEnumerable<PartChoiceViewModel_VaultBased> items,
                                                           IDictionary<string, string> componentParameters)
        {
            var result = new PartChoiceListEditorViewModel();
            result.PartChoices.AssignItems(items);
            result.ComponentParameters = componentParameters;
            return result;
        }
        public static PartChoiceListEditorViewModel Create(PartChoiceListViewModel_VaultBased partChoices,
                                                           IDictionary<string, string> componentParameters)
        {
            // The nested initializer has no new, so it sets members on the list object that the
            // constructor already created. It copies the source's flags, guids and ApplyChanges
            // but not its UtmContent. Items are copied separately afterwards with AssignItems.
            var result = new PartChoiceListEditorViewModel
            {
                partChoices =
                {
                    IsSelectable = partChoices.IsSelectable,
                    IsEditable = partChoices.IsEditable,
                    VaultGuid = partChoices.VaultGuid,
                    ItemGuid = partChoices.ItemGuid,
                    RevisionGuid = partChoices.RevisionGuid,
                    ApplyChanges = partChoices.ApplyChanges,
                }
            };
            result.PartChoices.AssignItems(partChoices.Items);
            result.ComponentParameters = componentParameters;
            return result;
        }

        public void StartLoadingDynamicData()
        {
            this.PartChoices.StartLoadingDynamicData();
        }

        #endregion

        #region Action handlers

        private void Add()
        {
            var dialogvm = new AddPartChoiceDialogViewModel(this.ComponentParameters, true, false);
            // A false result from the dialog, such as a cancel, aborts without touching the list.
            if (!DialogService.Open(dialogvm))
            {
                return;
            }

            var selectedParts = dialogvm.PartSearchViewModel.SelectedParts;
            // Both a null selection and an empty selection end the add with no changes.
            if ((selectedParts == null) || (selectedParts.Count == 0))
            {
                return;
            }

            // Evaluated once before the loop, so every selected part in this batch is treated the
            // same way.
            var mergeCustomOffers = Utils.IsMergeCustomOffersFeatureSupported() &&
                                    Utils.IsMergeCustomOffersEnabled();

            foreach (FoundPartViewModel searchPart in dialogvm.PartSearchViewModel.SelectedParts)
            {
                if (mergeCustomOffers)
                {
                    // This rewrite must happen before PartChoice.Create reads searchPart.Data. It
                    // empties the supplier links and rebuilds the custom supplier parts from the
                    // supply items. If SupplyItems is null, CustomSupplierParts keeps its earlier
                    // value while the links are still cleared.
                    searchPart.Data.SupplierLinks = new List<Edp.SupplyChain.Contracts.Dto.SupplierPart>();
                    if (searchPart.SupplyInfo.SupplyItems != null)
                    {
                        searchPart.Data.CustomSupplierParts = searchPart.SupplyInfo.SupplyItems
                            .Select(si => Edp.SupplyChain.Contracts.Dto.CustomSupplierPart.FromSupplierPart(si.Presentation.SupplierPart, this.GetPartSourceGuid(si)))
                            .ToList();
                    }
                }

                var partChoice = Melnotro.Edp.PartSearch.Engine.Interfaces.PartChoice.PartChoice.Create(searchPart.Data);
                this.PartChoices.AddItem(partChoice, searchPart.Data);
            }

            // Runs once after the whole batch is added, so the newly added choices are included in
            // the reload.
            this.StartLoadingDynamicData();
        }

        /// <summary>
        /// Finds the part source whose Name matches the display name, ignoring case, so "Main"
        /// matches "MAIN". It returns null when no source matches.
        /// </summary>
        private string GetPartSourceGuid(SupplyItemViewModel supplyItemViewModel)
        {
            return Edp.SupplyChain.Contracts.SupplyChainEntry.Instance.PartManager.PartsSources
                .FirstOrDefault(s => string.Equals(s.Name, supplyItemViewModel.PartSourceDisplayName, StringComparison.OrdinalIgnoreCase))?.Guid;
        }

        private void Remove()
        {
            // Copies the selection to a list first, so the loop does not enumerate a sequence that
            // changes if a removal alters the selection.
            foreach (var item in this.PartChoices.SelectedItems.ToList())
            {
                this.PartChoices.Items.Remove(item);
            }
        }

        /// <summary>
        /// Add needs a selectable list whose Items collection exists.
        /// </summary>
        private bool CanAdd() => this.PartChoices.IsSelectable && this.PartChoices.Items != null;

        /// <summary>
        /// Remove needs a selectable list with at least one selected item. A null selection counts
        /// as empty.
        /// </summary>
        private bool CanRemove() => this.PartChoices.IsSelectable && (this.PartChoices.SelectedItems != null) &&
                                    this.PartChoices.SelectedItems.Any();

        #endregion
    }
}
