/*
 * Shows one clearance type as a grid row that summarizes, for each object kind (track, SMD pad,
 * through-hole pad, via, copper), the values held by the registered clearance rules, and writes an
 * edited value back to all of them. RegisterClearanceRule and UnregisterClearanceRule maintain a
 * list of matching clearance items and subscribe to their PropertiesUpdated event. Five range view
 * models are rebuilt from that list when the list or an item changes. Each value setter parses the
 * text, opens one undo transaction, writes the length into every linked item, then rebuilds the
 * ranges and raises ValueChanged. The suspendUpdate flag, shared by the setters, the item handler
 * and UpdateRangeItems, stops the ranges from being rebuilt once per item while a setter writes.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common;
using ConstraintsManager.UI.ViewModels.Common.GridSource;
using ConstraintsManager.UI.ViewModels.Common.Rules.Electrical;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ConstraintsManager.UI.ViewModels.Clearances
{
    /// <summary>
    /// Acts as a named row source: Name is the row label, and the five string properties are the
    /// cells, each showing the range across all linked items.
    /// </summary>
    public class ClearanceRuleItemScopeViewModel : ViewModelBase, INamedViewModel, IRowSourceViewModel
    {
        /// <summary>
        /// Raised by the value setters after a parsed value has been written and the ranges
        /// rebuilt, carrying the edited property's name; unparsable input never raises it.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs>? ValueChanged;

        private readonly ObjectClearanceType currentClearanceType;
        private readonly Action linkedItemsChangedCallback;
        /// <summary>
        /// Holds the clearance item of currentClearanceType from each registered rule, in
        /// registration order; the first entry seeds the ranges and the rest widen them.
        /// </summary>
        private readonly List<Common.Rules.Electrical.ClearanceItemViewModel> linkedClearanceItems = new();

        /// <summary>
        /// Set for the duration of a setter's write loop so that the PropertiesUpdated events each
        /// item raises do not reset and rebuild the ranges mid-loop.
        /// </summary>
        private bool suspendUpdate;

        private IClearanceScopesProvider scopesProvider;

        /// <summary>
        /// Aggregates the Track value of every linked item; the other four ranges do the same for
        /// their own object kind.
        /// </summary>
        private RangeLengthValueViewModel TrackRange { get; } = new();
        private RangeLengthValueViewModel SmdPadRange { get; } = new();
        private RangeLengthValueViewModel ThPadRange { get; } = new();
        private RangeLengthValueViewModel ViaRange { get; } = new();
        private RangeLengthValueViewModel CopperRange { get; } = new();

        public ClearanceRuleItemScopeViewModel(ObjectClearanceType clearanceType, Action callback, IUndoManager undoManager, IClearanceScopesProvider scopesProvider, string name = null) : base(undoManager)
        {
            this.currentClearanceType = clearanceType;
            linkedItemsChangedCallback = callback;
            // Without an explicit name, the row label is the localized text of the clearance type.
            Name = name ?? LocalizationHelper.GetLocalizedString(clearanceType);
            this.scopesProvider = scopesProvider;
        }

        public string Name { get; }

        public ObjectClearanceType ClearanceType => currentClearanceType;

        public string TrackValue
        {
            get => TrackRange.GetRangeValue();
            set
            {
                // Text that LengthValue cannot parse is ignored: no undo entry, no write to items,
                // no ValueChanged.
                if (LengthValue.TryParse(value, out var length))
                {
                    suspendUpdate = true;
                    // The undo description combines the localized row type, the localized object
                    // kind and the raw typed text; a null scopes provider passes null scopes.
                    var modificationContext = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType), LocalizationHelper.GetLocalizedString(ObjectClearanceType.Track), value), Contracts.DataModels.DataDomain.Pcb, scopesProvider?.Scopes);
                    // Because of the using declaration, the transaction stays open until the end
                    // of the if block, so the range rebuild and ValueChanged in the finally below
                    // still run inside it.
                    using var transaction = UndoManager.StartTransaction(modificationContext);
                    try
                    {
                        // With no linked items, the loop writes nothing, but the empty transaction
                        // is still started and ValueChanged is still raised.
                        foreach (var itItem in linkedClearanceItems)
                        {
                            // BeginUpdate and EndUpdate bracket each single assignment, and the
                            // finally ensures EndUpdate runs even if the assignment throws.
                            itItem.BeginUpdate();
                            try
                            {
                                itItem.Track = length;
                            }
                            finally
                            {
                                itItem.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        // The flag must be cleared before UpdateRangeItems, which returns
                        // immediately while it is set; the ranges are rebuilt once here instead of
                        // once per item.
                        suspendUpdate = false;
                        UpdateRangeItems();
                        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TrackValue)));
                    }
                }
            }
        }

        public string SmdPadValue
        {
            get => SmdPadRange.GetRangeValue();
            set
            {
                // Same flow as TrackValue, writing the SmdPad property of every linked item.
                if (LengthValue.TryParse(value, out var length))
                {
                    suspendUpdate = true;
                    var modificationContext = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType), LocalizationHelper.GetLocalizedString(ObjectClearanceType.SMD), value), Contracts.DataModels.DataDomain.Pcb, scopesProvider?.Scopes);
                    using var transaction = UndoManager.StartTransaction(modificationContext);
                    try
                    {
                        foreach (var itItem in linkedClearanceItems)
                        {
                            itItem.BeginUpdate();
                            try
                            {
                                itItem.SmdPad = length;
                            }
                            finally
                            {
                                itItem.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        suspendUpdate = false;
                        UpdateRangeItems();
                        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(SmdPadValue)));
                    }
                }
            }
        }

        public string ThPadValue
        {
            get => ThPadRange.GetRangeValue();
            set
            {
                // Same flow as TrackValue, writing THPad; the undo text names the TH object kind.
                if (LengthValue.TryParse(value, out var length))
                {
                    suspendUpdate = true;
                    var modificationContext = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType), LocalizationHelper.GetLocalizedString(ObjectClearanceType.TH), value), Contracts.DataModels.DataDomain.Pcb, scopesProvider?.Scopes);
                    using var transaction = UndoManager.StartTransaction(modificationContext);
                    try
                    {
                        foreach (var itItem in linkedClearanceItems)
                        {
                            itItem.BeginUpdate();
                            try
                            {
                                itItem.THPad = length;
                            }
                            finally
                            {
                                itItem.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        suspendUpdate = false;
                        UpdateRangeItems();
                        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ThPadValue)));
                    }
                }
            }
        }

        public string ViaValue
        {
            get => ViaRange.GetRangeValue();
            set
            {
                // Same flow as TrackValue, writing Via on every linked item.
                if (LengthValue.TryParse(value, out var length))
                {
                    suspendUpdate = true;
                    var modificationContext = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType), LocalizationHelper.GetLocalizedString(ObjectClearanceType.Via), value), Contracts.DataModels.DataDomain.Pcb, scopesProvider?.Scopes);
                    using var transaction = UndoManager.StartTransaction(modificationContext);
                    try
                    {
                        foreach (var itItem in linkedClearanceItems)
                        {
                            itItem.BeginUpdate();
                            try
                            {
                                itItem.Via = length;
                            }
                            finally
                            {
                                itItem.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        suspendUpdate = false;
                        UpdateRangeItems();
                        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ViaValue)));
                    }
                }
            }
        }

        public string CopperValue
        {
            get => CopperRange.GetRangeValue();
            set
            {
                // Same flow as TrackValue, writing Copper on every linked item.
                if (LengthValue.TryParse(value, out var length))
                {
                    suspendUpdate = true;
                    var modificationContext = ClearanceModificationContext.Create(string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType), LocalizationHelper.GetLocalizedString(ObjectClearanceType.Copper), value), Contracts.DataModels.DataDomain.Pcb, scopesProvider?.Scopes);
                    using var transaction = UndoManager.StartTransaction(modificationContext);
                    try
                    {
                        foreach (var itItem in linkedClearanceItems)
                        {
                            itItem.BeginUpdate();
                            try
                            {
                                itItem.Copper = length;
                            }
                            finally
                            {
                                itItem.EndUpdate();
                            }
                        }
                    }
                    finally
                    {
                        suspendUpdate = false;
                        UpdateRangeItems();
                        ValueChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CopperValue)));
                    }
                }
            }
        }
        /// <summary>
        /// Rules without an item of this clearance type are skipped. Otherwise the item is linked,
        /// subscribed and folded into the ranges.
        /// </summary>
        public void RegisterClearanceRule(ClearanceViewModel clearance, Action callback = null)
        {
            var itClearanceItem = clearance.GetClearanceItemByType(currentClearanceType, true);
            if (itClearanceItem is null)
            {
                return;
            }

            AddLinkedItemAndSubscribe(itClearanceItem);
            // The list already contains the new item here, so a count of one means it is the first
            // and the ranges start from its values.
            UpdateRangeValues(itClearanceItem);
        }

        public void UnregisterClearanceRule(ClearanceViewModel clearance)
        {
            // The item is looked up the same way as at registration, so the same instance is found
            // and removed from the list.
            var itClearanceItem = clearance.GetClearanceItemByType(currentClearanceType, true);
            if (itClearanceItem is null)
            {
                return;
            }

            RemoveLinkedItemAndUnsubscribe(itClearanceItem);
            // Rebuilds the ranges from the remaining items; with an empty list, UpdateRangeItems
            // iterates nothing and leaves the ranges as they were.
            UpdateRangeItems();
        }

        private void RemoveLinkedItemAndUnsubscribe(Common.Rules.Electrical.ClearanceItemViewModel clearanceItem)
        {
            // The handler is detached only if the item was actually in the list.
            if (linkedClearanceItems.Remove(clearanceItem))
            {
                clearanceItem.PropertiesUpdated -= OnLinkedItemPropertyChanged;
            }
        }

        private void UpdateRangeValues(Common.Rules.Electrical.ClearanceItemViewModel clearanceItem)
        {
            // For example, registering rules with Track values 0.2, 0.3 and 0.2: the first resets
            // and initializes TrackRange, and the next two are added to it.
            if (linkedClearanceItems.Count == 1)
            {
                ResetRangeValues();

                InitializeRangeValues(clearanceItem);
            }
            else
            {
                // Adds each of the item's five values to its matching range without resetting,
                // widening what was collected so far.
                UpdateRangeValuesImpl(clearanceItem);
            }
        }

        private void UpdateRangeValuesImpl(Common.Rules.Electrical.ClearanceItemViewModel clearanceItem)
        {

            TrackRange.AddRangeItem(clearanceItem.Track);
            SmdPadRange.AddRangeItem(clearanceItem.SmdPad);
            ThPadRange.AddRangeItem(clearanceItem.THPad);
            ViaRange.AddRangeItem(clearanceItem.Via);
            CopperRange.AddRangeItem(clearanceItem.Copper);
        }

        private void InitializeRangeValues(Common.Rules.Electrical.ClearanceItemViewModel clearanceItem)
        {
            // Starts each range from this single item's values; UpdateRangeItems uses this for the
            // first list entry.
            TrackRange.Initialize(clearanceItem.Track);
            SmdPadRange.Initialize(clearanceItem.SmdPad);
            ThPadRange.Initialize(clearanceItem.THPad);
            ViaRange.Initialize(clearanceItem.Via);
            CopperRange.Initialize(clearanceItem.Copper);
        }

        private void AddLinkedItemAndSubscribe(Common.Rules.Electrical.ClearanceItemViewModel clearanceItem)
        {
            linkedClearanceItems.Add(clearanceItem);
            // From now on, any change to the item triggers OnLinkedItemPropertyChanged, until it
            // is unregistered or ClearState runs.
            clearanceItem.PropertiesUpdated += OnLinkedItemPropertyChanged;
        }

        /// <summary>
        /// Handles the property changed event for the linked items.
        /// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event arguments.</param>
        private void OnLinkedItemPropertyChanged(object sender, EventArgs e)
        {
            // Changes caused by this row's own setters are skipped; the setter rebuilds the ranges
            // itself afterwards.
            if (suspendUpdate)
                return;

            // A change to any one item can shrink a range, so all ranges are cleared and rebuilt
            // from every linked item.
            ResetRangeValues();

            UpdateRangeItems();

            // Notify that the display value has changed
            OnPropertyChanged(string.Empty);

            // The constructor's callback runs only for external item changes, not for edits made
            // through this row's setters.
            linkedItemsChangedCallback?.Invoke();
        }

        public void UpdateRangeItems()
        {
            // Public, so other code can request a rebuild, but the call is ignored while a setter
            // is writing.
            if (suspendUpdate)
                return;

            var isStart = false;
            foreach (var itLinkedItem in linkedClearanceItems)
            {
                // The first item initializes every range and later items are added, for the same
                // seed-then-widen result as registering them one by one.
                if (!isStart)
                {
                    InitializeRangeValues(itLinkedItem);
                    isStart = true;
                }
                else
                {
                    UpdateRangeValuesImpl(itLinkedItem);
                }
            }
        }

        private void ResetRangeValues()
        {
            TrackRange.Reset();
            SmdPadRange.Reset();
            ThPadRange.Reset();
            ViaRange.Reset();
            CopperRange.Reset();
        }

        /// <summary>
        /// Event handlers on the linked items are detached here; the list and the ranges
        /// are cleared.
        /// </summary>
        public void ClearState()
        {
            // Resetting the ranges together with emptying the list means the next
            // RegisterClearanceRule sees a count of one and starts fresh.
            ResetRangeValues();
            foreach (var itLinkedItem in linkedClearanceItems)
            {
                itLinkedItem.PropertiesUpdated -= OnLinkedItemPropertyChanged;
            }
            linkedClearanceItems.Clear();
        }

        public bool GetIsOverriddenState(ObjectClearanceType scopeType)
        {
            // True if at least one linked item reports an override for the given object kind;
            // false when no rule is linked.
            return linkedClearanceItems.Any(item => item.GetIsOverriddenState(scopeType));
        }

        private bool isVisible = false;

        public bool IsVisible
        {
            get => isVisible;
            // Stored through the base class Set helper, starting hidden until a caller shows the
            // row.
            set => Set(ref isVisible, value);
        }
    }
}
