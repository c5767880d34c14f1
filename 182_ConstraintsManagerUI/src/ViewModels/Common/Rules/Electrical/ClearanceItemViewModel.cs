/*
 * Presents one row of a clearance matrix: the row's object type against nine column object types,
 * each shown as a length property. At construction it caches the rule's matrix cell for every
 * (row, column) pair, and each getter reads that cell's Minimum. Each setter goes through
 * SetValue, which opens an undo transaction, writes the value, marks the cell overridden through
 * the repository, and then raises ValueChanged and ObjectClearanceChanged unless updates are held
 * back. RefreshViewForUndo re-reads the cached cells and re-raises every value property. Override
 * states are not cached; each is a query to the repository that runs when it is asked for.
 */
using System;
using System.Collections.Generic;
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
using ConstraintsManager.UI.ViewModels.Clearances;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public sealed class ClearanceItemViewModel : ViewModelBase, INamedViewModel
    {
        #region Variables

        /// <summary>
        /// The row type. Every matrix key, override query and repository write pairs it with a
        /// column type.
        /// </summary>
        private readonly ObjectClearanceType currentClearanceType;
        private readonly IRepository repository;
        /// <summary>
        /// Rule data taken from the parent ClearanceViewModel. Its ClearanceByObjectTypeMatrix
        /// supplies the cached cells, and the same object is passed to every repository call.
        /// </summary>
        private readonly IClearanceData rule;
        /// <summary>
        /// The same parent view model, seen as the source of Scope and RuleScope for the
        /// board-level undo context.
        /// </summary>
        private readonly IClearanceScopeProvider scopeProvider;
        /// <summary>
        /// When this is null, SetValue builds a ClearanceModificationContext; otherwise it builds a
        /// RuleModificationContext.
        /// </summary>
        private readonly IRuleInfoProvider ruleInfoProvider;
        /// <summary>
        /// Maps a column type to a query that returns its current override flag. RegisterStates
        /// fills it once for nine column types.
        /// </summary>
        private readonly Dictionary<ObjectClearanceType, Func<bool>> overriddenStataMap = new Dictionary<ObjectClearanceType, Func<bool>>();
        /// <summary>
        /// Cached matrix cells. They must be re-fetched by RegisterClearanceByTypeData whenever the
        /// matrix may hold different cell objects.
        /// </summary>
        private IClearanceByTypeData arcClearanceByTypeData;
        /// <summary>
        /// The availability flags are only stored and announced through Set; no other code in this
        /// class reads them.
        /// </summary>
        private bool isArcValueAvailable = true;
        private IClearanceByTypeData trackClearanceByTypeData;
        private bool isTrackValueAvailable = true;
        private IClearanceByTypeData smdPadClearanceByTypeData;
        private bool isSmdPadValueAvailable = true;
        private IClearanceByTypeData thpadClearanceByTypeData;
        private bool isThPadValueAvailable = true;
        private IClearanceByTypeData viaClearanceByTypeData;
        private bool isViaValueAvailable = true;
        private IClearanceByTypeData fillClearanceByTypeData;
        private bool isFillValueAvailable = true;
        private IClearanceByTypeData polyClearanceByTypeData;
        private bool isPolyValueAvailable = true;
        private IClearanceByTypeData regionClearanceByTypeData;
        private bool isRegionValueAvailable = true;
        private IClearanceByTypeData textClearanceByTypeData;
        private bool isTextValueAvailable = true;
        private bool isCopperValueAvailable = true;
        /// <summary>
        /// Cleared by BeginUpdate and set again by EndUpdate. While it is false, SetValue still
        /// writes and records the transaction but raises no events.
        /// </summary>
        private bool notifyAfterChanges = true;

        #endregion

        #region Ctor

        /// <summary>
        /// The order of steps matters: rule and currentClearanceType are assigned before
        /// RegisterClearanceByTypeData, which reads both to build the matrix keys.
        /// </summary>
        public ClearanceItemViewModel(ClearanceViewModel ruleVm, ObjectClearanceType clearanceType,
            IRepository repository, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider, bool isAdvanced = true,
            string name = null) : base(undoManager)
        {
            this.repository = repository;
            this.currentClearanceType = clearanceType;

            this.rule = ruleVm.RuleData;
            this.Rule = ruleVm;
            this.IsAdvanced = isAdvanced;
            // An explicit name wins; otherwise the localized text of the row type is used.
            this.Name = name ?? LocalizationHelper.GetLocalizedString(clearanceType);
            this.scopeProvider = ruleVm;
            this.ruleInfoProvider = ruleInfoProvider;
            this.RegisterClearanceByTypeData();
            this.RegisterStates();
        }

        #endregion

        #region IClearanceViewModel Impl

        public string Name { get; }
        public bool IsAdvanced { get; }
        public event EventHandler ValueChanged;
        public event EventHandler<Tuple<ObjectClearanceType,ObjectClearanceType, LengthValue>> ObjectClearanceChanged;
        public event EventHandler PropertiesUpdated;

        public ClearanceViewModel Rule { get; }

        public ObjectClearanceType ClearanceType => this.currentClearanceType;

        /// <summary>
        /// The getter reads the cached cell's Minimum. The setter writes through the repository
        /// first and then raises PropertyChanged so that bindings read the cell again.
        /// </summary>
        public LengthValue Arc
        {
            get => this.arcClearanceByTypeData.Minimum;
            set
            {
                this.SetValue(ObjectClearanceType.Arc, value);
                OnPropertyChanged();
            }
        }

        public bool IsArcValueAvailable {
            get => this.isArcValueAvailable;
            set => Set(ref this.isArcValueAvailable, value);
        }

        public LengthValue Track
        {
            get => this.trackClearanceByTypeData.Minimum;
            set
            {
                this.SetValue(ObjectClearanceType.Track, value);
                OnPropertyChanged();
            }
        }

        public bool IsTrackValueAvailable {
            get => this.isTrackValueAvailable;
            set => Set(ref this.isTrackValueAvailable, value);
        }

        public LengthValue SmdPad
        {
            get => this.smdPadClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.SmdPad, value);
                OnPropertyChanged();
            }
        }

        public bool IsSmdPadValueAvailable {
            get => this.isSmdPadValueAvailable;
            set => Set(ref this.isSmdPadValueAvailable, value);
        }

        public LengthValue THPad
        {
            get => this.thpadClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.THPad, value);
                OnPropertyChanged();
            }
        }

        public bool IsTHPadValueAvailable {
            get => this.isThPadValueAvailable;
            set => Set(ref this.isThPadValueAvailable, value);
        }

        public LengthValue Via
        {
            get => this.viaClearanceByTypeData.Minimum;
            set
            {
                this.SetValue(ObjectClearanceType.Via, value);
                OnPropertyChanged();
            }
        }

        public bool IsViaValueAvailable {
            get => this.isViaValueAvailable;
            set => Set(ref this.isViaValueAvailable, value);
        }

        public LengthValue Fill
        {
            get => this.fillClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.Fill, value);
                OnPropertyChanged();
            }
        }

        public bool IsFillValueAvailable {
            get => this.isFillValueAvailable;
            set => Set(ref this.isFillValueAvailable, value);
        }

        /// <summary>
        /// The Poly property maps to the Polygon column type.
        /// </summary>
        public LengthValue Poly
        {
            get => this.polyClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.Polygon, value);
                OnPropertyChanged();
            }
        }

        public bool IsPolyValueAvailable {
            get => this.isPolyValueAvailable;
            set => Set(ref this.isPolyValueAvailable, value);
        }

        public LengthValue Region
        {
            get => this.regionClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.Region, value);
                OnPropertyChanged();
            }
        }

        public bool IsRegionValueAvailable {
            get => this.isRegionValueAvailable;
            set => Set(ref this.isRegionValueAvailable, value);
        }

        public LengthValue Text
        {
            get => this.textClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.Text, value);
                OnPropertyChanged();
            }
        }

        public bool IsTextValueAvailable {
            get => this.isTextValueAvailable;
            set => Set(ref this.isTextValueAvailable, value);
        }

        /// <summary>
        /// Copper reads and writes the same Fill cell as Fill. Setting one therefore changes the
        /// value the other returns, but only the property that was set raises its own change
        /// notification.
        /// </summary>
        public LengthValue Copper
        {
            get => this.fillClearanceByTypeData.Minimum;
            set
            {
                SetValue(ObjectClearanceType.Fill, value);
                OnPropertyChanged();
            }
        }

        public bool IsCopperValueAvailable {
            get => this.isCopperValueAvailable;
            set => Set(ref this.isCopperValueAvailable, value);
        }

        /// <summary>
        /// Writes one cell of this row, with otherClearanceType as the column, as a single undoable
        /// step.
        /// </summary>
        private void SetValue(ObjectClearanceType otherClearanceType, LengthValue value)
        {
            // The undo description is a resource format filled with the localized row name, the
            // localized column name and the value.
            var description = string.Format(Resources.UndoCmdDesc_Clearance_SetClearanceValueFor,
                LocalizationHelper.GetLocalizedString(this.currentClearanceType),
                LocalizationHelper.GetLocalizedString(otherClearanceType),
                value);
            // With no rule info provider, the context is board-domain and scoped by the parent's
            // scopes; otherwise it carries the rule info, the Clearance rule type and the rule's
            // AutoId.
            var context = this.ruleInfoProvider == null
                ? (ModificationContext)ClearanceModificationContext.Create(description,
                    Contracts.DataModels.DataDomain.Board, this.scopeProvider?.Scope, this.scopeProvider?.RuleScope)
                : RuleModificationContext.Create(description, this.ruleInfoProvider?.GetRuleInfo(),
                    ruleType: Contracts.DataModels.Rules.RuleType.Clearance, ruleId: this.rule.AutoId);
            // Both repository writes and the event raising happen inside the transaction opened
            // with this context.
            using (this.UndoManager.StartTransaction(context))
            {
                this.repository.Rules.ClearanceItemSetValue(this.rule, this.currentClearanceType, otherClearanceType,
                    value, this.IsAdvanced);
                // The cell is flagged overridden on every set, even when the value written equals
                // the old one.
                this.repository.Rules.ClearanceItemSetOverridden(this.rule, this.currentClearanceType,
                    otherClearanceType, true, this.IsAdvanced);

                // Events fire only when BeginUpdate has not suppressed them and the parent rule is
                // not suspending updates.
                if (this.notifyAfterChanges && !this.Rule.IsUpdateSuspended)
                {
                    var args = EventArgs.Empty;
                    this.ValueChanged?.Invoke(this, args);
                    // The tuple is (row, column, value); for example, setting Via on a Track row
                    // sends (Track, Via, value).
                    this.ObjectClearanceChanged?.Invoke(this,
                        new Tuple<ObjectClearanceType, ObjectClearanceType, LengthValue>(this.currentClearanceType,
                            otherClearanceType, value));
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged for the ten value properties, but not for the availability flags,
        /// and then raises PropertiesUpdated.
        /// </summary>
        public void NotifyPropertiesUpdated()
        {
            OnPropertyChanged(nameof(this.Arc));
            OnPropertyChanged(nameof(this.Track));
            OnPropertyChanged(nameof(this.SmdPad));
            OnPropertyChanged(nameof(this.THPad));
            OnPropertyChanged(nameof(this.Via));
            OnPropertyChanged(nameof(this.Fill));
            OnPropertyChanged(nameof(this.Poly));
            OnPropertyChanged(nameof(this.Region));
            OnPropertyChanged(nameof(this.Text));
            OnPropertyChanged(nameof(this.Copper));

            this.PropertiesUpdated?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// This is a plain flag, not a counter. With nested BeginUpdate calls, the first EndUpdate
        /// turns notifications back on.
        /// </summary>
        public void BeginUpdate()
        {
            this.notifyAfterChanges = false;
        }

        public void EndUpdate()
        {
            this.notifyAfterChanges = true;
        }

        /// <summary>
        /// Runs the registered repository query each time, so the result reflects the current
        /// repository state. A column type that RegisterStates did not register makes the
        /// Dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public bool GetIsOverriddenState(ObjectClearanceType scopeType)
        {
            return this.overriddenStataMap[scopeType]();
        }

        /// <summary>
        /// Fetches the nine cells through the matrix indexer using ClearanceKey(row, column).
        /// Copper has no cell of its own here.
        /// </summary>
        private void RegisterClearanceByTypeData()
        {
            this.arcClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Arc)];
            this.trackClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Track)];
            this.smdPadClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.SmdPad)];
            this.thpadClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.THPad)];
            this.viaClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Via)];
            this.fillClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Fill)];
            this.polyClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Polygon)];
            this.regionClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Region)];
            this.textClearanceByTypeData =
                this.rule.ClearanceByObjectTypeMatrix[
                    new ClearanceKey(this.currentClearanceType, ObjectClearanceType.Text)];
        }

        /// <summary>
        /// Called only from the constructor. A second call would make Dictionary.Add throw on the
        /// duplicate keys.
        /// </summary>
        private void RegisterStates()
        {
            this.RegisterOverrideState(ObjectClearanceType.Arc);
            this.RegisterOverrideState(ObjectClearanceType.Track);
            this.RegisterOverrideState(ObjectClearanceType.SmdPad);
            this.RegisterOverrideState(ObjectClearanceType.THPad);
            this.RegisterOverrideState(ObjectClearanceType.Via);
            this.RegisterOverrideState(ObjectClearanceType.Fill);
            this.RegisterOverrideState(ObjectClearanceType.Polygon);
            this.RegisterOverrideState(ObjectClearanceType.Region);
            this.RegisterOverrideState(ObjectClearanceType.Text);
        }

        /// <summary>
        /// The lambda captures clearanceType and reads rule and currentClearanceType when it is
        /// invoked.
        /// </summary>
        private void RegisterOverrideState(ObjectClearanceType clearanceType)
        {
            this.overriddenStataMap.Add(clearanceType,
                () => this.repository.Rules.ClearanceItemGetOverridden(this.rule, this.currentClearanceType, clearanceType));
        }

        /// <summary>
        /// Re-fetches the cells before notifying, so the getters return the entries the matrix
        /// holds now rather than the ones cached earlier.
        /// </summary>
        public void RefreshViewForUndo()
        {
            this.RegisterClearanceByTypeData();
            this.NotifyPropertiesUpdated();
        }

        #endregion
    }
}
