/*
 * Backs the grid row for a variant group. It offers the group's options, first the repository's
 * predefined ones and then the group's own. When a variant column gets an option, it pushes each
 * option-mapped value into the child component rows and flags those cells as group values. Each
 * variant also gets its own lazily created custom-option placeholder, which replaces the selection
 * when the children stop matching it. Messenger messages and each option's ValuesChanged event
 * keep the option list and the child cells in sync. UnloadData detaches the event handlers and
 * empties all of this state.
 */
namespace Melnotro.VariantManager.UI.ViewModels.Variants
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Melnotro.Controls.Wpf;
    using Melnotro.VariantManager.Contracts.DataModel;
    using Melnotro.VariantManager.Contracts.DataModel.Enums;
    using Melnotro.VariantManager.Contracts.DataModel.Objects;
    using Melnotro.VariantManager.Contracts.EventArgs;
    using Melnotro.VariantManager.Contracts.Repositories;
    using Melnotro.VariantManager.Contracts.Services;
    using Melnotro.VariantManager.UI.Controls.Grids;
    using Messages;
    using Models.Enums;
    using Properties;
    using ViewModels.Common;
    using ViewModels.Groups;
    using global::Infrastructure.Messaging.Interfaces;

    public sealed class VariantComponentGroupViewModel : BaseVariantComponentViewModel
    {
        /// <summary>
        /// Grid cells passed in by the caller; each MappedValue pairs a RowBinding (this group or a
        /// component view model) with a ColumnBinding (a variant view model), and
        /// ReturnIfExistAddIfNot creates a missing cell on demand.
        /// </summary>
        private readonly MappedValueCollection variantsValues;
        /// <summary>
        /// Lookup from option model to its view model, used by removal and rename; the Add call in
        /// AddOption throws if the same option is added twice.
        /// </summary>
        private readonly Dictionary<IOption, GroupOptionViewModel> optionToOptionViewModelsMap = new();

        /// <summary>
        /// The exact instance returned by GetAvailableValues as the cell's choice list, so adding
        /// to or removing from it changes the editor's choices directly.
        /// </summary>
        private readonly ObservableCollectionEx<GroupOptionViewModel> availableOptions = new();
        /// <summary>
        /// One custom-option view model per variant, created on first need by GetOrAddCustomOption
        /// and dropped by DeleteVariant.
        /// </summary>
        private readonly Dictionary<VariantViewModel, GroupOptionViewModel> customOptionsDictionary = new();
        private bool isExpanded = true;

        public ObservableCollectionEx<VariantComponentViewModel> Children { get; } = new();

        public VariantComponentGroupViewModel(IVariantManagerDocument document,
            Infrastructure.ViewModels.IRowToColumnMapSource rowToColumnMapSource,
            IVariantManagerRepository repository,
            IGroup group,
            MappedValueCollection variantsValues,
            IUIService uiService,
            IMessenger messenger) : base(document, rowToColumnMapSource, repository, uiService, messenger)
        {
            this.DataModel = group;
            this.variantsValues = variantsValues;

            // Runs only after DataModel and variantsValues are assigned, because AddOptions reads
            // DataModel.Options.
            this.Initialize();
        }

        public event EventHandler<bool> Expanded;

        public override string Designator => string.Empty;

        public override string Name => this.DataModel?.Name;

        public override VariantComponentKind Kind => VariantComponentKind.Group;

        public override bool IsGroup => true;

        public bool IsExpanded
        {
            get => this.isExpanded;

            // SetAndRun runs OnExpanded, which raises Expanded with the new state.
            set => SetAndRun(ref this.isExpanded, value, this.OnExpanded);
        }

        public IGroup DataModel { get; }

        public override void Initialize(object options = null)
        {
            // Options are filled before the messenger handlers are registered and before base
            // initialization runs.
            this.AddOptions();

            this.ExpandCollapseComponentsCommand = new SimpleCommand(() => this.IsExpanded = !this.IsExpanded);

            this.Messenger.Register<GroupOptionAddedMessage>(this, this.OnGroupOptionAdded);
            this.Messenger.Register<GroupOptionRenamedMessage>(this, this.OnGroupOptionRenamed);
            this.Messenger.Register<GroupOptionRemovedMessage>(this, this.OnGroupOptionRemoved);
            this.Messenger.Register<GroupRenamedMessage>(this, this.OnGroupRenamed);

            base.Initialize(options);
        }

        public override void SetValue(MappedValue mappedValue, object value, bool notifyValueChanged = true, bool updateData = true)
        {
            // Forwards to the private overload with overrideChildValue set to true, so every child
            // cell receives the option's mapped value.
            this.SetValue((IMappedValue)mappedValue, value, notifyValueChanged, true);
        }

        public override void SetValue(MappedValue mappedValue,
            IDataModel dataModel,
            IValueObject valueObject)
        {
            // The data model must be an IOption; any other type throws InvalidCastException here.
            var option = (IOption)dataModel;

            // A match needs the same VariationKind and a case-sensitive equal Name; when nothing
            // matches, the cell is left unchanged.
            var value = this.availableOptions.FirstOrDefault(partViewModel =>
              {
                  if (partViewModel.VariationKind == option.VariationKind)
                  {
                      return partViewModel.Name.Equals(option.Name);
                  }

                  return false;
              });

            if (value == null)
            {
                return;
            }

            this.SetValue((IMappedValue)mappedValue, value);
        }

        public override void ClearValue(MappedValue mappedValue)
        {
            // Picks the NotSpecified entry; the private SetValue stores null for it, then
            // recomputes the children, which get null values. If no such entry exists, value is
            // null and nothing changes.
            var value = this.availableOptions.FirstOrDefault(partViewModel =>
                   partViewModel.VariationKind == GroupVariationKind.NotSpecified);

            this.SetValue((IMappedValue)mappedValue, value);
        }

        public override MappedValue GetValue(object rowData, object colData)
        {
            return null;
        }

        public void SetValueWithoutUpdateData(MappedValue cellData, object value)
        {
            // Passes notify false and override false, so UpdateChildrenValues overwrites a child
            // only when its current variant value already matches the mapped one; otherwise it
            // marks the variant custom.
            this.SetValue((IMappedValue)cellData, value, false, false);
        }

        public GroupOptionViewModel GetOptionByModel(IOption option)
        {
            // Compares SourceOption by reference, or by IOption.Equals where the type overrides
            // it.
            return this.availableOptions.FirstOrDefault(optionVm => optionVm.SourceOption == option);
        }

        public override string GetDisplayValue(MappedValue mappedValue)
        {
            // Non-option values, NotSpecified and any other kind show as an empty string; a custom
            // option shows the resource text, not its name.
            if (mappedValue?.Value is not GroupOptionViewModel option)
            {
                return string.Empty;
            }

            switch (option.VariationKind)
            {
                case GroupVariationKind.Predefined:
                    {
                        return option.Name;
                    }

                case GroupVariationKind.Custom:
                    {
                        return Resources.ComponentsView_Predefined_CustomGroup;
                    }
            }

            return string.Empty;
        }

        public override void AddVariant(VariantViewModel variantVm)
        {
            // The custom placeholder is created before base handling, so SetCustomState can find
            // it for this variant.
            this.Items.Add(variantVm);
            GetOrAddCustomOption(variantVm);

            base.AddVariant(variantVm);
        }

        public override void DeleteVariant(VariantViewModel variantVm)
        {
            this.Items.Remove(variantVm);

            this.RemoveCustomOption(variantVm);

            base.DeleteVariant(variantVm);
        }

        public override bool ContainsSearchValue(string text)
        {
            // Matches only the group's own name, case-insensitively, as a substring; child
            // component names are not searched here.
            return this.Name.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        public void AddChildComponent(VariantComponentViewModel affectedComponent)
        {
            this.Children.Add(affectedComponent);
            // Links both directions: the child is listed here and its group is set to this
            // instance; RemoveChildComponent undoes both.
            affectedComponent.SetGroup(this);
        }

        public void RemoveChildComponent(VariantComponentViewModel affectedComponent)
        {
            this.Children.Remove(affectedComponent);
            affectedComponent.SetGroup(null);
        }

        public override IList GetAvailableValues(MappedValue cellData)
        {
            return this.availableOptions;
        }

        public void SetCustomState(bool value, VariantViewModel variantVm)
        {
            // Nothing happens for an empty cell or one already in the requested state, so an
            // unselected group cell never turns custom.
            var cellData = variantsValues.ReturnIfExistAddIfNot(variantVm, this);
            if (cellData?.Value == null || cellData.IsCustomValue == value)
            {
                return;
            }

            cellData.IsCustomValue = value;

            // Turning custom on swaps the cell value to this variant's placeholder and records the
            // option that was selected before in OriginalCustomOption. Turning it off only clears
            // the flag and leaves the value as it is.
            if (cellData.IsCustomValue)
            {
                var customOption = this.GetOrAddCustomOption(variantVm);
                customOption.OriginalCustomOption = (IOption)(cellData.Value as GroupOptionViewModel)?.GetDataModel();
                cellData.Value = customOption;
            }
        }

        public IOption GetOptionForVariant(VariantViewModel variantVm)
        {
            // Returns the SourceOption of the variant's custom placeholder, or null when the
            // variant has none.
            return this.customOptionsDictionary.ContainsKey(variantVm) ?
                this.customOptionsDictionary[variantVm]?.SourceOption :
                default;
        }

        public void UpdateGroupState(IOption option, VariantViewModel variantViewModel, VariantComponentViewModel componentViewModel)
        {
            // Applies the mapped value of a single component for one variant. This is the one-row
            // form of the loop in UpdateChildrenValues.
            MappedValue rightTopCellData = variantsValues.ReturnIfExistAddIfNot(variantViewModel, componentViewModel);

            if (componentViewModel == null || rightTopCellData == null)
            {
                return;
            }

            var component = this.DataModel.Components.FirstOrDefault(component => component.Component.Equals(componentViewModel.DataModel.Component));

            // Value and context are both null when the component is not in the group, the option
            // is NotSpecified, or the option has no mapping for that component.
            var value = component == null || option.VariationKind == GroupVariationKind.NotSpecified || !component.OptionToVariantPartMapping.ContainsKey(option) ? null :
                 component.OptionToVariantPartMapping[option];

            var contextOption = component == null || option.VariationKind == GroupVariationKind.NotSpecified || !component.OptionToVariantPartMapping.ContainsKey(option) ? null :
                option;

            componentViewModel.ApplyValue(rightTopCellData, variantViewModel?.DataModel, value, contextOption, false, true);
            // Flagged after applying so that later option edits and resets treat this cell as
            // group-driven.
            rightTopCellData.IsGroupValue = true;
        }

        public override void UnloadData()
        {
            // Only view models whose data model is an IOption are unsubscribed; each one's
            // ValuesChanged handler was attached in AddOption.
            foreach (var vmModel in this.availableOptions)
            {
                if (vmModel.GetDataModel() is IOption option)
                {
                    option.ValuesChanged -= this.OptionOnValuesChanged;
                }
            }

            // Clears the cell collection that was passed in, not only this group's entries.
            this.variantsValues?.Clear();
            this.availableOptions?.Clear();
            this.optionToOptionViewModelsMap?.Clear();
            this.customOptionsDictionary?.Clear();

            // Each pooled row holder has its option unassigned before the pool is emptied.
            foreach (var rowHolderViewModel in this.AvailableVariantsPool)
            {
               rowHolderViewModel.UnAssignOption();
            }
            this.AvailableVariantsPool.Clear();

            this.Items.Clear();
        }

        private void SetValue(IMappedValue cellData, object value, bool notifyValueChanged = true, bool overrideChildValue = true)
        {
            // Values that are not group options are ignored, so the cell and its children stay as
            // they were.
            if (value is not GroupOptionViewModel option)
            {
                return;
            }

            // NotSpecified is stored as null, so the cell appears empty, but its option is still
            // passed on below. With option A chosen for variant V, the cell holds A's view model,
            // and UpdateChildrenValues(V, A) first clears V's custom flag. It then gives each
            // child cell (V, child) the entry that A maps to for that child's component.
            cellData.Value = option.VariationKind == GroupVariationKind.NotSpecified ? null : value;
            var variantVM = cellData.ColumnBinding as VariantViewModel;
            this.UpdateChildrenValues(variantVM, (IOption)option.GetDataModel(), notifyValueChanged, overrideChildValue);
        }

        private void AddOptions()
        {
            // Predefined options go in first, so they head the choice list ahead of the group's
            // own options.
            foreach (var predefinedOption in this.Repository.GetPredefinedOptions())
            {
                this.AddOption(predefinedOption);
            }

            foreach (var option in this.DataModel.Options)
            {
                this.AddOption(option);
            }
        }

        private GroupOptionViewModel GetCustomGroupOptionViewModel()
        {
            // Builds a new view model around the repository's CustomOption on every call, so
            // placeholders are not shared between variants.
            return new GroupOptionViewModel(this.Repository.CustomOption, messenger: this.Messenger);
        }

        private void AddOption(IOption option)
        {
            // Subscribes before mapping, so UpdateOptionValuesForVariants runs whenever this
            // option's mapped values change.
            option.ValuesChanged += this.OptionOnValuesChanged;
            var optionViewModel = new GroupOptionViewModel(option,  messenger: this.Messenger);
            this.optionToOptionViewModelsMap.Add(option, optionViewModel);
            this.availableOptions.Add(optionViewModel);
        }

        private void RemoveOption(IOption option)
        {
            if (!this.optionToOptionViewModelsMap.ContainsKey(option))
            {
                return;
            }

            // Cells are reset while the option is still subscribed and mapped, and only then is it
            // detached and dropped from the choice list.
            this.ResetGroupOptionValues(option);
            option.ValuesChanged -= this.OptionOnValuesChanged;
            var optionViewModel = this.optionToOptionViewModelsMap[option];
            this.optionToOptionViewModelsMap.Remove(option);
            this.availableOptions.Remove(optionViewModel);
        }

        private void ResetGroupOptionValues(IOption option)
        {
            // Only this group's own row cells are checked, and only those holding the removed
            // option are reset.
            var groupValues = this.variantsValues.Where(mappedValue => mappedValue.RowBinding.Equals(this));

            foreach (var groupValue in groupValues)
            {
                var optionVm = groupValue.Value as GroupOptionViewModel;

                if (optionVm != null)
                {
                    var optionVmModel = optionVm.GetDataModel() as IOption;

                    if (optionVmModel != null && optionVmModel.Equals(option))
                    {
                        this.ResetValue(groupValue);
                    }
                }
            }
        }

        private void ResetValue(IMappedValue mappedValue)
        {
            mappedValue.Value = null;
            // Maps every component row in the same variant column by its row binding. Each child
            // must already have a cell in that column, or the indexer below throws
            // KeyNotFoundException.
            var variantRows = this.variantsValues.Where(variantValue => variantValue.RowBinding is VariantComponentViewModel && variantValue.ColumnBinding == mappedValue.ColumnBinding).
                ToDictionary(mapValue => (object)mapValue.RowBinding, mapValue => mapValue);

            foreach (var child in this.Children)
            {
                MappedValue childRow = variantRows[child];

                // Only values that came from the group are cleared; values the user set directly
                // are kept, but all flags are reset.
                if (childRow.IsGroupValue)
                {
                    child.ClearValue(childRow);
                }

                childRow.IsGroupValue = false;
            }
        }

        private void UpdateChildrenValues(VariantViewModel variantViewModel, IOption option, bool notifyValueChanged = true, bool overrideChildValue = true)
        {
            this.SetCustomState(false, variantViewModel);

            foreach (var componentViewModel in this.Children)
            {
                var rightTopCellData = this.variantsValues.ReturnIfExistAddIfNot(variantViewModel, componentViewModel);

                if (componentViewModel == null || rightTopCellData == null)
                {
                    continue;
                }

                var component = this.DataModel.Components.FirstOrDefault(component => component.Component.Equals(componentViewModel.DataModel.Component));

                // isValidOption is true when there is nothing to map: no group entry for the
                // component, a NotSpecified option, or no mapping for this option. In that case
                // both the value and the context option are null.
                var isValidOption = component == null || option.VariationKind == GroupVariationKind.NotSpecified || !component.OptionToVariantPartMapping.ContainsKey(option);
                var componentValue = isValidOption ? null : component.OptionToVariantPartMapping[option];
                var contextOption = isValidOption ? null : option;

                if (overrideChildValue)
                {
                    componentViewModel.ApplyValue(rightTopCellData, variantViewModel?.DataModel, componentValue, contextOption, notifyValueChanged);
                }
                else
                {
                    // Without override, a child keeps the group value only if it matches what the
                    // variant already stores for that component. A mismatch makes the variant
                    // custom instead of overwriting the child.
                    var validRow = this.IsSimilarToOriginalValue(componentViewModel.DataModel, variantViewModel.DataModel, componentValue);

                    if (validRow)
                    {
                        componentViewModel.ApplyValue(rightTopCellData, variantViewModel?.DataModel, componentValue, contextOption, notifyValueChanged);
                    }
                    else
                    {
                        this.SetCustomState(true, variantViewModel);
                    }
                }
                // Set for every visited child, including ones left unchanged after a mismatch.
                rightTopCellData.IsGroupValue = true;
            }
        }

        private bool IsSimilarToOriginalValue(IVariantComponent sourceComponent, IVariant sourceVariant, IVariantValue componentValue)
        {
            // A null component never counts as similar.
            if (sourceComponent != null)
            {
                IVariantValue originalValue = null;
                if (sourceComponent.VariantToPartMapping.ContainsKey(sourceVariant))
                {
                    originalValue = sourceComponent.VariantToPartMapping[sourceVariant];
                }

                // A missing stored value and a null value both count as NotVariated, so two absent
                // values are similar.
                var originalKind = originalValue?.VariationKind ?? VariationKind.NotVariated;
                var currentKind = componentValue?.VariationKind ?? VariationKind.NotVariated;

                if (originalKind != currentKind)
                {
                    return false;
                }

                // Fit-parameter variations must also agree on footprint name and design item id,
                // ignoring case; for other kinds, an equal kind is enough.
                if (originalKind == VariationKind.FitParameterVariation && currentKind == VariationKind.FitParameterVariation)
                {
                    return string.Equals(originalValue?.FootprintName,
                               componentValue?.FootprintName,
                               StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(originalValue?.DesignItemId,
                               componentValue?.DesignItemId,
                               StringComparison.OrdinalIgnoreCase);
                }

                return true;
            }

            return false;
        }

        private void UpdateOptionValuesForVariants(IOption updatedOption, IGroupComponent component, IVariantValue variantValueValue)
        {
            // Runs when an option's mapped values change. It selects this group's cells that
            // currently hold a group option and then keeps only those holding the changed option.
            var rowBindings = this.variantsValues.Where(mappedValue =>
                mappedValue.RowBinding.Equals(this) && mappedValue.Value is GroupOptionViewModel);

            foreach (var mappedValue in rowBindings)
            {
                var option = (mappedValue.Value as GroupOptionViewModel)?.GetDataModel() as IOption;

                if (option == null || !option.Equals(updatedOption))
                {
                    continue;
                }

                // Every row in that variant column is indexed by its row binding; children without
                // a cell are skipped through TryGetValue.
                var variantRows = this.variantsValues.Where(variantValue => variantValue.ColumnBinding == mappedValue.ColumnBinding).
                    ToDictionary(variantValue => (object)variantValue.RowBinding, variantValue => variantValue);

                foreach (var child in this.Children)
                {
                    if (variantRows.TryGetValue(child, out var value))
                    {
                        // Only the child whose component identity equals the changed group
                        // component is updated.
                        if ((value.RowBinding as VariantComponentViewModel)?.DataModel is IVariantComponent componentVm
                            && componentVm.Identity.Equals(component.Identity))
                        {
                            var variant = (value.ColumnBinding as VariantViewModel)?.DataModel;

                            // Children whose cell is no longer group-driven keep their own value.
                            if (value.IsGroupValue)
                            {
                                child.ApplyValue(value, variant, variantValueValue, option, true, true);
                            }
                        }
                    }
                }
            }
        }

        private GroupOptionViewModel GetOrAddCustomOption(VariantViewModel variantVm)
        {
            GroupOptionViewModel customOption;

            // Reuses the variant's existing placeholder, or creates and stores one on first
            // request.
            if (this.customOptionsDictionary.TryGetValue(variantVm, out var dictionaryOption))
            {
                customOption = dictionaryOption;
            }
            else
            {
                customOption = this.GetCustomGroupOptionViewModel();
                this.customOptionsDictionary.Add(variantVm, customOption);
            }
            return customOption;
        }

        private void RemoveCustomOption(VariantViewModel variant)
        {
            this.customOptionsDictionary.Remove(variant);
        }

        private void OnExpanded()
        {
            this.Expanded?.Invoke(this, this.isExpanded);
        }

        private void OnGroupRenamed(GroupRenamedMessage message)
        {
            // Each handler acts only when the message's Group is this exact instance, compared by
            // reference.
            if (!ReferenceEquals(this.DataModel, message.Group))
            {
                return;
            }

            OnPropertyChanged(nameof(this.Name));
        }

        private void OnGroupOptionRemoved(GroupOptionRemovedMessage message)
        {
            if (!ReferenceEquals(this.DataModel, message.Group))
            {
                return;
            }

            // Options this group does not track are ignored.
            if (this.optionToOptionViewModelsMap.ContainsKey(message.Option))
            {
                this.RemoveOption(message.Option);
            }
        }

        private void OnGroupOptionRenamed(GroupOptionRenamedMessage message)
        {
            if (!ReferenceEquals(this.DataModel, message.Group))
            {
                return;
            }

            if (this.optionToOptionViewModelsMap.ContainsKey(message.Option))
            {
                // Refreshes the option's displayed name and also the names of pooled row holders
                // that currently hold a value.
                this.optionToOptionViewModelsMap[message.Option].UpdateName();
            }

            foreach (var rowHolderViewModel in this.AvailableVariantsPool.Where(x=>x.Value != null))
            {
                rowHolderViewModel.UpdateName();
            }
        }

        private void OnGroupOptionAdded(GroupOptionAddedMessage message)
        {
            if (!ReferenceEquals(this.DataModel, message.Group))
            {
                return;
            }

            // There is no duplicate check here, so a message for an option that is already mapped
            // makes AddOption throw.
            this.AddOption(message.Option);
        }

        private void OptionOnValuesChanged(object sender, OptionValueChangedEventArgs eventArgs)
        {
            // Events from senders that are not options are ignored.
            if (sender is not IOption option)
            {
                return;
            }

            this.UpdateOptionValuesForVariants(option, eventArgs.GroupComponent, eventArgs.VariantValue);
        }
    }
}
