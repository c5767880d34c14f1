/*
 * Edits one row of a physical clearance rule. The row is fixed to one object clearance type and
 * one layer, and each of its five string properties holds the clearance from that type to one
 * column type. Getters read the repository on every call. When aggregation is on for a multi-layer
 * row, they merge the values of every layer key in the rule's map into a range. Setters parse the
 * text as a length, open an undo transaction, write to one layer or to every mapped layer, and can
 * mark the pair as overridden. They then raise ValueChanged unless updates are suspended between
 * BeginUpdate and EndUpdate.
 */
using System;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Infrastructure.ViewModels;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common;

namespace ConstraintsManager.UI.ViewModels.Physical.Rules
{
    public sealed class PhysicalClearanceItemViewModel : ViewModelBase, INamedViewModel
    {
        /// <summary>
        /// The row's own type, which is always passed as the first of the two clearance types given
        /// to the repository.
        /// </summary>
        private readonly ObjectClearanceType currentClearanceType;
        private readonly IRepository repository;
        private readonly ILayerData layer;
        private readonly IPhysicalClearanceData rule;
        private readonly IRuleInfoProvider ruleInfoProvider;

        public event EventHandler ValueChanged;

        /// <summary>
        /// Cleared by BeginUpdate and set again by EndUpdate, so that batch edits raise no
        /// ValueChanged per value; the writes and undo steps still happen.
        /// </summary>
        private bool notifyAfterChanges = true;

        public PhysicalClearanceItemViewModel(
            IPhysicalClearanceData rule,
            ILayerData layer,
            ObjectClearanceType clearanceType,
            IRepository repository,
            IUndoManager undoManager,
            IRuleInfoProvider ruleInfoProvider,
            string name = null)
            : base(undoManager)
        {
            this.currentClearanceType = clearanceType;
            this.layer = layer;
            this.repository = repository;
            this.rule = rule;
            this.ruleInfoProvider = ruleInfoProvider;

            // An explicit name wins; otherwise the row shows the localized name of its clearance
            // type.
            Name = name ?? LocalizationHelper.GetLocalizedString(clearanceType);
        }

        public string Name { get; }

        public bool IsAggregationSupported { get; set; }

        public bool IsInheritanceSupported { get; set; }

        public string Track
        {
            get => GetClearanceByTypeAndLayer(ObjectClearanceType.Track);
            set
            {
                // The setter raises PropertyChanged even when the text fails to parse, so the view
                // reads the stored value again and drops the rejected input. The other four
                // columns follow the same pattern.
                SetValue(ObjectClearanceType.Track, value);
                OnPropertyChanged(nameof(Track));
            }
        }

        public string SmdPad
        {
            get => GetClearanceByTypeAndLayer(ObjectClearanceType.SmdPad);
            set
            {
                SetValue(ObjectClearanceType.SmdPad, value);
                OnPropertyChanged(nameof(SmdPad));
            }
        }

        public string THPad
        {
            get => GetClearanceByTypeAndLayer(ObjectClearanceType.THPad);
            set
            {
                SetValue(ObjectClearanceType.THPad, value);
                OnPropertyChanged(nameof(THPad));
            }
        }

        public string Via
        {
            get => GetClearanceByTypeAndLayer(ObjectClearanceType.Via);
            set
            {
                SetValue(ObjectClearanceType.Via, value);
                OnPropertyChanged(nameof(Via));
            }
        }

        public string Copper
        {
            get => GetClearanceByTypeAndLayer(ObjectClearanceType.Copper);
            set
            {
                SetValue(ObjectClearanceType.Copper, value);
                OnPropertyChanged(nameof(Copper));
            }
        }

        private void SetValue(ObjectClearanceType otherClearanceType, string value)
        {
            // Text that does not parse is ignored: nothing is written, no transaction starts and
            // ValueChanged is not raised.
            if (!LengthValue.TryParse(value, out var lengthValue))
            {
                return;
            }

            var modCntx = RuleModificationContext.Create(
                string.Format(Resources.UndoCmdDesc_Physical_ClearanceValueFor, LocalizationHelper.GetLocalizedString(currentClearanceType),
                    LocalizationHelper.GetLocalizedString(otherClearanceType), value),
                ruleInfoProvider?.GetRuleInfo(), rule.RuleType, rule.AutoId, false);

            // All per-layer writes share one transaction, so a multi-layer edit undoes as a single
            // step. Because of using var, the transaction stays open until the method returns,
            // which means ValueChanged fires inside it.
            using var tran = UndoManager.StartTransaction(modCntx);

            // With aggregation on, a multi-layer row writes the value to every layer key in the
            // map; otherwise only this row's layer is written.
            if (IsAggregationSupported && layer.LayerType == LayerType.MultiLayer)
            {
                foreach (var layerData in rule.LayerToClearancePrimitivesMap.Keys)
                {
                    SetValueForLayer(otherClearanceType, layerData, lengthValue);
                }
            }
            else
            {
                SetValueForLayer(otherClearanceType, layer, lengthValue);
            }

            if (notifyAfterChanges)
            {
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void SetValueForLayer(ObjectClearanceType otherClearanceType, ILayerData layerData, LengthValue lengthValue)
        {
            repository.Rules.PhysicalClearanceItemSetValue(rule, layerData, currentClearanceType, otherClearanceType, lengthValue);

            // The indexer needs layerData to be a key of the map. The aggregated loop always meets
            // this, while the single-layer path depends on the row's layer being mapped.
            if (IsInheritanceSupported)
            {
                repository.Rules.ClearanceItemSetOverridden(rule.LayerToClearancePrimitivesMap[layerData], currentClearanceType,
                    otherClearanceType, true, false);
            }
        }

        private string GetClearanceByTypeAndLayer(ObjectClearanceType otherClearanceType)
        {
            // Values are read only for a mapped layer or a multi-layer row; any other layer shows
            // an empty cell.
            if (rule.LayerToClearancePrimitivesMap.ContainsKey(layer) || layer.LayerType == LayerType.MultiLayer)
            {
                if (IsAggregationSupported && layer.LayerType == LayerType.MultiLayer)
                {
                    var rangeValue = new RangeLengthValueViewModel();
                    var layers = rule.LayerToClearancePrimitivesMap.Keys;
                    // Set once a value has been seen: the first layer's value initializes the
                    // range and each later one extends it. For example, layers holding 0.2, 0.3
                    // and 0.2 give Initialize(0.2) followed by two AddRangeItem calls. With an
                    // empty map, GetRangeValue runs on an instance that was never initialized.
                    var first = false;

                    foreach (var lData in layers)
                    {
                        var lVal = repository.Rules.PhysicalClearanceItemGetValue(rule, lData, currentClearanceType, otherClearanceType);

                        if (first)
                        {
                            rangeValue.AddRangeItem(lVal);
                        }
                        else
                        {
                            rangeValue.Initialize(lVal);
                            first = true;
                        }
                    }

                    return rangeValue.GetRangeValue();
                }

                // A multi-layer row without aggregation also ends here and queries its own layer
                // directly, even when that layer is not a map key.
                return repository.Rules.PhysicalClearanceItemGetValue(rule, layer, currentClearanceType, otherClearanceType).ToString();
            }

            return string.Empty;
        }

        public bool GetIsOverriddenState(ObjectClearanceType columnToClearanceType)
        {
            // In aggregated mode the cell counts as overridden if any mapped layer has the pair
            // overridden; an empty map gives false.
            if (IsAggregationSupported && layer.LayerType == LayerType.MultiLayer)
            {
                foreach (var layerData in rule.LayerToClearancePrimitivesMap.Keys)
                {
                    if (repository.Rules.ClearanceItemGetOverridden(rule.LayerToClearancePrimitivesMap[layerData], currentClearanceType,
                        columnToClearanceType))
                    {
                        return true;
                    }
                }

                return false;
            }

            // A layer that is not a key in the map is not overridden, matching the getter, which
            // reads no value for such a layer.
            if (!rule.LayerToClearancePrimitivesMap.ContainsKey(layer))
            {
                return false;
            }

            return repository.Rules.ClearanceItemGetOverridden(rule.LayerToClearancePrimitivesMap[layer], currentClearanceType, columnToClearanceType);
        }

        /// <summary>
        /// Because the getters cache nothing, raising PropertyChanged for all five columns is
        /// enough to show changes made outside these setters.
        /// </summary>
        public void NotifyPropertiesUpdated()
        {
            OnPropertyChanged(nameof(Track));
            OnPropertyChanged(nameof(SmdPad));
            OnPropertyChanged(nameof(THPad));
            OnPropertyChanged(nameof(Via));
            OnPropertyChanged(nameof(Copper));
        }

        public void BeginUpdate() => notifyAfterChanges = false;

        public void EndUpdate() => notifyAfterChanges = true;
    }
}
