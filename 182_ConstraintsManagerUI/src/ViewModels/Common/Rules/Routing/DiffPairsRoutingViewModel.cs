/*
 * Edits one differential-pair routing rule. It builds impedance-profile and layer-stack choice
 * lists from the rule data and fills a per-layer child collection for the selected stack, filtered
 * by the selected impedance profile when the rule uses one. It shows each width and gap bound as
 * range text. Each edit is written through the repository inside an undo transaction. The ranges
 * are then recomputed from the rule data and the child rows, and change notices are raised. The
 * twelve private range objects are the shared state, and Initialize must create
 * DiffPairsByLayersViewModel before UpdateLayersCollection runs, because every fill and range
 * method reads its Items.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing
{
    /// <summary>
    /// RuleData, Repository, Messenger, UndoManager and RuleInfoProvider are the base class members
    /// that receive the constructor arguments. Row view models report edits back through
    /// ValueChanged into UpdateValues, which keeps the ranges in step with per-layer changes.
    /// </summary>
    internal sealed class DiffPairsRoutingViewModel : BaseRuleViewModel<IDiffPairsRoutingData>, ITrackableViewModel, ISupportValidationViewModel
    {
        /// <summary>
        /// Each bound has a pair of ranges. The plain one spans every layer entry of every stack in
        /// the rule, and the CurrentStack one spans only the rows shown for the selected stack.
        /// Their GetRangeValue text backs the string properties below.
        /// </summary>
        private RangeLengthValueViewModel MinWidthRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackMinWidthRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel PrefWidthRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackPrefWidthRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel MaxWidthRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackMaxWidthRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel MinGapRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackMinGapRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel PrefGapRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackPrefGapRange { get; } = new RangeLengthValueViewModel();

        private RangeLengthValueViewModel MaxGapRange { get; } = new RangeLengthValueViewModel();
        private RangeLengthValueViewModel CurrentStackMaxGapRange { get; } = new RangeLengthValueViewModel();

        public DiffPairsRoutingViewModel(
            IDiffPairsRoutingData ruleData, 
            IRepository repository, 
            IMessenger messenger, 
            IUndoManager undoManager, 
            IRuleInfoProvider ruleInfoProvider) : 
                base(ruleData, 
                    repository, 
                    messenger, 
                    undoManager,
                    ruleInfoProvider)
        {
            // All lists and the child collection are built here, so they exist before any binding
            // reads them.
            Initialize();
        }

        private void Initialize()
        {
            // Modification tracking is suspended while the lists are built. The finally block
            // sends the matching resume message even when building throws, so the suspension is
            // lifted.
            Messenger.Send(new SuspendModificationMessage(this, true));

            try
            {
                AvailableImpedanceProfiles = new ObservableCollectionEx<ImpedanceProfileViewModel>();
                // The empty profile is added first, so the list always holds the "no profile"
                // choice. IsImpedanceProfilesAvailable depends on this by requiring more than one
                // entry: a rule with two impedances gives three items, and the check is true.
                AvailableImpedanceProfiles.Add(ImpedanceProfileViewModel.EmptyProfile);
                foreach (var impedance in RuleData.Impedances)
                {
                    var impedanceViewModel = new ImpedanceProfileViewModel(impedance);
                    AvailableImpedanceProfiles.Add(impedanceViewModel);
                }

                // One wrapper is made per layer stack in rule order. LayerStack matches these
                // wrappers against RuleData.LayerStack by source object.
                LayerStacks = new ObservableCollection<LayerStackViewModel>(RuleData.LayerStacks.Select(
                    (ls) =>
                    {
                        return new LayerStackViewModel(ls);
                    }));
                
                // This must exist before UpdateLayersCollection, which clears and fills its Items,
                // and before the range updates, which read Items.Count. It receives the rule's
                // current profile flag.
                DiffPairsByLayersViewModel = new DiffPairsByLayersViewModel(Messenger, UndoManager, RuleData.UseImpedanceProfile, Repository.FeatureSupportInfoProvider);

                // This builds the rows for the current stack, then calls UpdateValues with no
                // name, which falls through to ForceUpdateValues and computes all twelve ranges.
                UpdateLayersCollection();
                // IsMultipleStacksView is derived from LayerStacks and has no notice of its own,
                // so it is raised once the list exists.
                OnPropertyChanged(nameof(IsMultipleStacksView));
            }
            finally
            {
                Messenger.Send(new SuspendModificationMessage(this, false));
            }
        }

        #region Impedance

        /// <summary>
        /// Selected impedance profile, read from RuleData. Setting it rewrites the rule in one undo
        /// transaction and rebuilds the visible layers.
        /// </summary>
        public ImpedanceProfileViewModel ImpedanceProfile
        {
            get
            {
                // When the rule does not use a profile, the empty entry is shown. Otherwise the
                // wrapper whose source object is RuleData.Impedance by reference is shown, and
                // null is returned when no wrapper matches.
                if (!RuleData.UseImpedanceProfile)
                    return AvailableImpedanceProfiles.FirstOrDefault(p => p.IsEmptyValue);

                return AvailableImpedanceProfiles.FirstOrDefault(p => p.GetSourceObject() == RuleData.Impedance);
            }

            set
            {

                // The undo description embeds the chosen profile's name; a null value passes null
                // into the format.
                var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_ImpedanceProfile, value?.Name), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                using (UndoManager.StartTransaction(cmd))
                {
                    // A null value and the empty entry both clear the profile in the repository.
                    if (value == null || value.IsEmptyValue)
                    {
                        Repository.Rules.DiffPairsSetImpedanceProfile(RuleData, null);                        
                    }
                    else
                    {
                        Repository.Rules.DiffPairsSetImpedanceProfile(RuleData, value.GetSourceObject());
                    }
                    // The child collection keeps its own flag, so it is given UseImpedanceProfile
                    // as read from RuleData after the repository call.
                    DiffPairsByLayersViewModel.UseImpedanceProfile = UseImpedanceProfile;

                    // The profile decides which layers are listed and may seed their widths and
                    // gaps, so the rows and all ranges are rebuilt inside the same transaction.
                    UpdateLayersCollection();

                    OnPropertyChanged(nameof(ImpedanceProfile));
                    OnPropertyChanged(nameof(UseImpedanceProfile));
                }
            }
        }

        /// <summary>
        /// Filled once in Initialize; the first entry is always the empty profile.
        /// </summary>
        public ObservableCollection<ImpedanceProfileViewModel> AvailableImpedanceProfiles { get; private set; }
        #endregion

        #region Layerstack

        /// <summary>
        /// Filled once in Initialize from RuleData.LayerStacks.
        /// </summary>
        public ObservableCollection<LayerStackViewModel> LayerStacks { get; private set; }

        public DiffPairsByLayersViewModel DiffPairsByLayersViewModel { get; private set; }

        /// <summary>
        /// True when the base reports an error. Otherwise it is true only if any per-layer entry of
        /// any stack in the rule has HasInvalidData, not just the rows shown.
        /// </summary>
        public override bool HasValidationError
        {
            get
            {
                // The flattened query is enumerated only when the base reports no error.
                var currentDiffPairsByLayerData = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values);

                if (!base.HasValidationError)
                    return currentDiffPairsByLayerData.Any(diffPair => diffPair.HasInvalidData);

                return true;
            }
        }        

        public LayerStackViewModel LayerStack
        {
            get
            {
                // With no stack set on the rule, the first listed stack is shown, or null if there
                // are none. Otherwise the wrapper holding the same source object is shown.
                if (RuleData.LayerStack == null)
                    return LayerStacks.FirstOrDefault();
                else
                    return LayerStacks.FirstOrDefault(vm => vm.GetSourceObject() == RuleData.LayerStack);
                
            }
            set
            {

                // The repository write, the row rebuild and the current-stack recompute share one
                // undo transaction.
                var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Physical_LayerStack, value.Name), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                using (UndoManager.StartTransaction(cmd))
                {
                    Repository.Rules.DiffPairsSetLayerStack(RuleData, value.GetSourceObject());

                    UpdateLayersCollection();
                    // This recomputes the six current-stack ranges from the new rows and announces
                    // their text properties.
                    UpdateCurrentStackValues();
                    OnPropertyChanged(nameof(LayerStack));
                }
            }
        }

        #endregion Layerstack

        #region Width        
        
        /// <summary>
        /// Text of the minimum-width range over all stacks. The setter writes the parsed value for
        /// the whole rule in one undo transaction. When parsing fails nothing is written, but the
        /// refresh below still runs, so the bound text is re-read from the computed range.
        /// </summary>
        public string MinimumWidthValue
        {
            get
            {
                return MinWidthRange.GetRangeValue();
            }
            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetMinimumWidth(RuleData, newValue);
                    }
                }

                // This recomputes both minimum-width ranges and refreshes the child view. Each row
                // then re-announces MinimumWidth and its validation state, and HasValidationError
                // is re-evaluated.
                UpdateValues(nameof(DiffPairsByLayerViewModel.MinimumWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MinimumWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Same flow as MinimumWidthValue, but the write is scoped to the selected stack's source
        /// object. Nothing is written when parsing fails or that source object is null.
        /// </summary>
        public string MinimumWidthOnCurrentStackValue
        {
            get
            {
                return CurrentStackMinWidthRange.GetRangeValue();
            }
            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetMinimumWidth(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MinimumWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MinimumWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Preferred-width counterpart of MinimumWidthValue, applied to the whole rule.
        /// </summary>
        public string PreferredWidthValue
        {
            get
            {
                return PrefWidthRange.GetRangeValue();
            }
            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetPreferredWidth(RuleData, newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.PreferredWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.PreferredWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Preferred-width write limited to the selected stack. It needs a parsed value and a
        /// non-null stack source object.
        /// </summary>
        public string PreferredWidthOnCurrentStackValue
        {
            get
            {
                return CurrentStackPrefWidthRange.GetRangeValue();
            }
            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetPreferredWidth(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.PreferredWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.PreferredWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Maximum-width counterpart of MinimumWidthValue, applied to the whole rule.
        /// </summary>
        public string MaximumWidthValue
        {
            get
            {
                return MaxWidthRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetMaximumWidth(RuleData, newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MaximumWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MaximumWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Maximum-width write limited to the selected stack, under the same two conditions as the
        /// other OnCurrentStack setters.
        /// </summary>
        public string MaximumWidthOnCurrentStackValue
        {
            get
            {
                return CurrentStackMaxWidthRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxWidth, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetMaximumWidth(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MaximumWidth));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MaximumWidth));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        #endregion Width

        #region Gap

        /// <summary>
        /// Minimum-gap counterpart of MinimumWidthValue. After the write it recomputes the gap
        /// ranges and re-announces MinimumGap on every row.
        /// </summary>
        public string MinimumGapValue
        {
            get
            {
                return MinGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetMinimumGap(RuleData, newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MinimumGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MinimumGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Minimum-gap write limited to the selected stack. It is skipped on a parse failure or a
        /// null stack source object, but the refresh still runs.
        /// </summary>
        public string MinimumGapOnCurrentStackValue
        {
            get
            {
                return CurrentStackMinGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMinGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetMinimumGap(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }
                
                UpdateValues(nameof(DiffPairsByLayerViewModel.MinimumGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MinimumGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Preferred-gap counterpart of MinimumWidthValue, applied to the whole rule.
        /// </summary>
        public string PreferredGapValue
        {
            get
            {
                return PrefGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetPreferredGap(RuleData, newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.PreferredGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.PreferredGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Preferred-gap write limited to the selected stack.
        /// </summary>
        public string PreferredGapOnCurrentStackValue
        {
            get
            {
                return CurrentStackPrefGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsPreferredGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetPreferredGap(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.PreferredGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.PreferredGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Maximum-gap counterpart of MinimumWidthValue, applied to the whole rule.
        /// </summary>
        public string MaximumGapValue
        {
            get
            {
                return MaxGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue))
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsSetMaximumGap(RuleData, newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MaximumGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MaximumGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Maximum-gap write limited to the selected stack; refreshes the maximum-gap ranges and
        /// rows afterwards.
        /// </summary>
        public string MaximumGapOnCurrentStackValue
        {
            get
            {
                return CurrentStackMaxGapRange.GetRangeValue();
            }

            set
            {
                LengthValue newValue;
                if (LengthValue.TryParse(value, out newValue) && LayerStack.GetSourceObject() != null)
                {

                    var cmd = RuleModificationContext.Create(string.Format(Resources.UndoCmdDesc_Routing_DiffPairsMaxGap, value), RuleInfoProvider?.GetRuleInfo(), RuleType, RuleData.AutoId, false);

                    using (UndoManager.StartTransaction(cmd))
                    {
                        Repository.Rules.DiffPairsOnStackSetSetMaximumGap(RuleData, LayerStack.GetSourceObject(), newValue);
                    }
                }

                UpdateValues(nameof(DiffPairsByLayerViewModel.MaximumGap));

                RaiseChildPropertiesChanged(nameof(DiffPairsByLayerViewModel.MaximumGap));

                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        /// <summary>
        /// Read directly from the rule. Writes go through the base SetValue with the repository
        /// call as a delegate; no range object or row refresh is involved.
        /// </summary>
        public LengthValue MaximumUncoupledLength
        {
            get => RuleData.MaximumUncoupledLength;
            set => SetValue(value, (data, val) => Repository.Rules.DiffPairsSetMaximumUncoupledLength(data, val));
        }

        /// <summary>
        /// Mirrors the rule flag; the profile setter raises its change notice after the repository
        /// write.
        /// </summary>
        public bool UseImpedanceProfile => RuleData.UseImpedanceProfile;

        public bool IsMultipleStacksView => LayerStacks.Count > 1;

        /// <summary>
        /// True only when at least one real profile exists beside the empty entry.
        /// </summary>
        public bool IsImpedanceProfilesAvailable => AvailableImpedanceProfiles.Count > 1;

        /// <summary>
        /// Computes only the current-stack half of each range. With no rows every range is reset.
        /// Otherwise each From and To is the smallest and largest value of that field over the
        /// rows: rows with minimum widths 4, 5 and 6 give From 4 and To 6.
        /// </summary>
        private void UpdateCurrentStackValues()
        {
            // The Count check keeps Min and Max from running over an empty row list.
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                CurrentStackPrefWidthRange.Reset();
                CurrentStackMaxWidthRange.Reset();
                CurrentStackMinWidthRange.Reset();

                CurrentStackMaxGapRange.Reset();
                CurrentStackPrefGapRange.Reset();
                CurrentStackMinGapRange.Reset();
            }
            else
            {
                CurrentStackMinWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MinimumWidth);
                CurrentStackMinWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MinimumWidth);

                CurrentStackPrefWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.PreferredWidth);
                CurrentStackPrefWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.PreferredWidth);

                CurrentStackMaxWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MaximumWidth);
                CurrentStackMaxWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MaximumWidth);

                CurrentStackMinGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MinimumGap);
                CurrentStackMinGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MinimumGap);

                CurrentStackPrefGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.PreferredGap);
                CurrentStackPrefGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.PreferredGap);

                CurrentStackMaxGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MaximumGap);
                CurrentStackMaxGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MaximumGap);
            }

            OnPropertyChanged(nameof(MinimumWidthOnCurrentStackValue));
            OnPropertyChanged(nameof(PreferredWidthOnCurrentStackValue));
            OnPropertyChanged(nameof(MaximumWidthOnCurrentStackValue));

            OnPropertyChanged(nameof(MinimumGapOnCurrentStackValue));
            OnPropertyChanged(nameof(PreferredGapOnCurrentStackValue));
            OnPropertyChanged(nameof(MaximumGapOnCurrentStackValue));
        }

        /// <summary>
        /// Handler attached to each row's ValueChanged. The changed property name selects which
        /// pair of ranges to recompute.
        /// </summary>
        public void UpdateValues(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {            
            UpdateValues(args.PropertyName);
        }

        /// <summary>
        /// Each of the six width and gap names maps to one pair of ranges. Null or empty recomputes
        /// all six pairs, and any other name recomputes none. RefreshView on the child collection
        /// runs in every case.
        /// </summary>
        private void UpdateValues(string propertyName = null)
        {
            switch (propertyName)
            {
                case nameof(DiffPairsByLayerViewModel.MinimumWidth):
                    {                        
                        UpdateMinimumWidthValues();                        
                        break;
                    }
                case nameof(DiffPairsByLayerViewModel.MaximumWidth):
                    {                        
                        UpdateMaximumWidthValues();                        
                        break;
                    }
                case nameof(DiffPairsByLayerViewModel.PreferredWidth):
                    {                        
                        UpdatePreferredWidthValues();                        
                        break;
                    }
                case nameof(DiffPairsByLayerViewModel.MinimumGap):
                    {
                        UpdateMinimumGapValues();
                        break;
                    }
                case nameof(DiffPairsByLayerViewModel.MaximumGap):
                    {
                        UpdateMaximumGapValues();
                        break;
                    }
                case nameof(DiffPairsByLayerViewModel.PreferredGap):
                    {
                        UpdatePreferredGapValues();
                        break;
                    }
                // A null or empty property name is the PropertyChanged convention for "all
                // properties changed", so every range is rebuilt.
                case null:
                case "":
                    {
                        ForceUpdateValues();
                        break;
                    }
            }

            DiffPairsByLayersViewModel.RefreshView();
        }

        /// <summary>
        /// This runs all six range updates, each raising its own two text notices.
        /// </summary>
        public void ForceUpdateValues()
        {
            UpdateMinimumWidthValues();
            UpdatePreferredWidthValues();
            UpdateMaximumWidthValues();

            UpdateMinimumGapValues();
            UpdatePreferredGapValues();
            UpdateMaximumGapValues();
        }

        /// <summary>
        /// The all-stacks range comes from every layer entry in LayerStackToLayerDataMap, and the
        /// current-stack range comes from the shown rows. Both are reset whenever no rows are
        /// shown, even if other stacks hold data.
        /// </summary>
        private void UpdatePreferredWidthValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                PrefWidthRange.Reset();
                CurrentStackPrefWidthRange.Reset();
            }
            else
            {
                // ToList flattens the map once, so Min and Max walk the same materialized list.
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                PrefWidthRange.From = diffPairsByLayer.Min(data => data.PreferredWidth);
                PrefWidthRange.To = diffPairsByLayer.Max(data => data.PreferredWidth);

                CurrentStackPrefWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.PreferredWidth);
                CurrentStackPrefWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.PreferredWidth);                
            }

            OnPropertyChanged(nameof(PreferredWidthValue));
            OnPropertyChanged(nameof(PreferredWidthOnCurrentStackValue));
        }

        /// <summary>
        /// Same steps as UpdatePreferredWidthValues, applied to MaximumWidth.
        /// </summary>
        private void UpdateMaximumWidthValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                MaxWidthRange.Reset();
                CurrentStackMaxWidthRange.Reset();
            }
            else
            {
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                MaxWidthRange.From = diffPairsByLayer.Min(data => data.MaximumWidth);
                MaxWidthRange.To = diffPairsByLayer.Max(data => data.MaximumWidth);
                
                CurrentStackMaxWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MaximumWidth);
                CurrentStackMaxWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MaximumWidth);
            }

            OnPropertyChanged(nameof(MaximumWidthValue));
            OnPropertyChanged(nameof(MaximumWidthOnCurrentStackValue));
        }

        /// <summary>
        /// Same steps as UpdatePreferredWidthValues, applied to MinimumWidth.
        /// </summary>
        private void UpdateMinimumWidthValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                MinWidthRange.Reset();
                CurrentStackMinWidthRange.Reset();
            }
            else
            {
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                MinWidthRange.From = diffPairsByLayer.Min(data => data.MinimumWidth);
                MinWidthRange.To = diffPairsByLayer.Max(data => data.MinimumWidth);

                CurrentStackMinWidthRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MinimumWidth);
                CurrentStackMinWidthRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MinimumWidth);
            }

            OnPropertyChanged(nameof(MinimumWidthValue));
            OnPropertyChanged(nameof(MinimumWidthOnCurrentStackValue));
        }

        /// <summary>
        /// Same steps as UpdatePreferredWidthValues, applied to PreferredGap.
        /// </summary>
        private void UpdatePreferredGapValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                PrefGapRange.Reset();
                CurrentStackPrefGapRange.Reset();
            }
            else
            {
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                PrefGapRange.From = diffPairsByLayer.Min(data => data.PreferredGap);
                PrefGapRange.To = diffPairsByLayer.Max(data => data.PreferredGap);

                CurrentStackPrefGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.PreferredGap);
                CurrentStackPrefGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.PreferredGap);
            }

            OnPropertyChanged(nameof(PreferredGapValue));
            OnPropertyChanged(nameof(PreferredGapOnCurrentStackValue));
        }

        /// <summary>
        /// Same steps as UpdatePreferredWidthValues, applied to MaximumGap.
        /// </summary>
        private void UpdateMaximumGapValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                MaxGapRange.Reset();
                CurrentStackMaxGapRange.Reset();
            }
            else
            {
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                MaxGapRange.From = diffPairsByLayer.Min(data => data.MaximumGap);
                MaxGapRange.To = diffPairsByLayer.Max(data => data.MaximumGap);

                CurrentStackMaxGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MaximumGap);
                CurrentStackMaxGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MaximumGap);
            }

            OnPropertyChanged(nameof(MaximumGapValue));
            OnPropertyChanged(nameof(MaximumGapOnCurrentStackValue));
        }

        /// <summary>
        /// Same steps as UpdatePreferredWidthValues, applied to MinimumGap.
        /// </summary>
        private void UpdateMinimumGapValues()
        {
            if (DiffPairsByLayersViewModel.Items.Count == 0)
            {
                MinGapRange.Reset();
                CurrentStackMinGapRange.Reset();
            }
            else
            {
                var diffPairsByLayer = RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values).ToList();

                MinGapRange.From = diffPairsByLayer.Min(data => data.MinimumGap);
                MinGapRange.To = diffPairsByLayer.Max(data => data.MinimumGap);

                CurrentStackMinGapRange.From = DiffPairsByLayersViewModel.Items.Min(data => data.MinimumGap);
                CurrentStackMinGapRange.To = DiffPairsByLayersViewModel.Items.Max(data => data.MinimumGap);
            }

            OnPropertyChanged(nameof(MinimumGapValue));
            OnPropertyChanged(nameof(MinimumGapOnCurrentStackValue));
        }

        /// <summary>
        /// Layers are filtered by profile only when the rule uses a profile and a real profile
        /// exists. Otherwise every layer of the selected stack is listed. A full range recompute
        /// always follows.
        /// </summary>
        private void UpdateLayersCollection()
        {
            if (UseImpedanceProfile && IsImpedanceProfilesAvailable)
            {
                FillLayersBasedOnSelectedStackAndImpedanceProfile(LayerStack, ImpedanceProfile);
            }
            else
            {
                FillLayersBasedOnSelectedStack(LayerStack);
            }

            UpdateValues();
        }

        /// <summary>
        /// Returns early, leaving the old rows in place, when no stack is selected. Once a stack is
        /// selected the rows are cleared before the lookup, so a stack missing from the map leaves
        /// the list empty.
        /// </summary>
        private void FillLayersBasedOnSelectedStack(LayerStackViewModel currentLayerStack)
        {
            if (currentLayerStack == null)
                return;

            ClearDiffPairsByLayers();

            var layerStackData = currentLayerStack.GetSourceObject();
            if (!RuleData.LayerStackToLayerDataMap.TryGetValue(layerStackData, out var currentDiffPairsByLayer))
                return;

            // Each layer entry becomes a row. Its ValueChanged is hooked here and unhooked again
            // in ClearDiffPairsByLayers.
            foreach (var currentDiffPairsByLayerData in currentDiffPairsByLayer)
            {
                DiffPairsByLayerViewModel viewModel = new DiffPairsByLayerViewModel(currentDiffPairsByLayerData.Value, RuleInfoProvider, Repository, UndoManager);
                viewModel.ValueChanged += UpdateValues;
                DiffPairsByLayersViewModel.Items.Add(viewModel);
            }
        }

        /// <summary>
        /// Fill the DiffPairsByLayers collection based on the provided LayerStack and ImpedanceProfile
        /// Only the selected layers are filled
        /// </summary>
        /// <param name="currentLayerStack">The current LayerStack</param>
        /// <param name="currentImpedanceProfile">The selected ImpedanceProfile</param>
        private void FillLayersBasedOnSelectedStackAndImpedanceProfile(LayerStackViewModel currentLayerStack, ImpedanceProfileViewModel currentImpedanceProfile)
        {
            // The empty profile means no filter, so all layers of the stack are listed instead.
            if (currentImpedanceProfile.IsEmptyValue)
            {
                FillLayersBasedOnSelectedStack(currentLayerStack);
                return;
            }

            ClearDiffPairsByLayers();

            var layerStackData = currentLayerStack.GetSourceObject();
            var impedanceProfileData = currentImpedanceProfile.GetSourceObject();

            // The list stays empty when the stack has no entry in the map or the profile has no
            // transmission lines for the stack's Id.
            if (!RuleData.LayerStackToLayerDataMap.ContainsKey(layerStackData) || !impedanceProfileData.TransmissionLinesForStack.ContainsKey(layerStackData.Id))
                return;

            // The lines are keyed by LayerId, so each LayerId must be unique within a stack or
            // ToDictionary throws.
            var transmissionLines = impedanceProfileData.TransmissionLinesForStack[layerStackData.Id].ToDictionary(tl => tl.LayerId);

            foreach (var diffPairsForLayer in RuleData.LayerStackToLayerDataMap[layerStackData])
            {
                // A layer is listed only if the profile has an enabled, valid line for its key.
                // Omitted layers remain in the rule data and still count toward the all-stacks
                // ranges and HasValidationError.
                if (transmissionLines.TryGetValue(diffPairsForLayer.Key, out var impedanceForLayer) && impedanceForLayer.IsEnabled && impedanceForLayer.IsValid)
                {
                    DiffPairsByLayerViewModel viewModel = new DiffPairsByLayerViewModel(diffPairsForLayer.Value, RuleInfoProvider, Repository, UndoManager);
                    // A layer still at default widths takes the profile's trace width for all
                    // three bounds: a width W gives minimum, preferred and maximum all equal to W.
                    // These assignments happen before ValueChanged is hooked, so they do not call
                    // back into UpdateValues here.
                    if (diffPairsForLayer.Value.HasDefaultWidthValues)
                    {
                        viewModel.PreferredWidth = impedanceForLayer.TraceWidth;
                        viewModel.MinimumWidth = impedanceForLayer.TraceWidth;
                        viewModel.MaximumWidth = impedanceForLayer.TraceWidth;
                    }

                    // Gaps are seeded the same way from the profile's trace gap, independently of
                    // the width check.
                    if (diffPairsForLayer.Value.HasDefaultGapValues)
                    {
                        viewModel.PreferredGap = impedanceForLayer.TraceGap;
                        viewModel.MinimumGap = impedanceForLayer.TraceGap;
                        viewModel.MaximumGap = impedanceForLayer.TraceGap;
                    }

                    viewModel.ValueChanged += UpdateValues;

                    DiffPairsByLayersViewModel.Items.Add(viewModel);
                }
            }
        }        

        /// <summary>
        /// Each row is unhooked before the list is cleared, so discarded rows no longer call
        /// UpdateValues.
        /// </summary>
        private void ClearDiffPairsByLayers()
        {
            foreach (var oldDiffPairsByLayerViewModel in DiffPairsByLayersViewModel.Items)
            {
                oldDiffPairsByLayerViewModel.ValueChanged -= UpdateValues;                
            }

            DiffPairsByLayersViewModel.Items.Clear();
        }

        /// <summary>
        /// A rule-wide or stack-wide write changes values the rows hold, so each row re-announces
        /// the named property and its validation state.
        /// </summary>
        private void RaiseChildPropertiesChanged(string propertyName)
        {
            foreach (var item in DiffPairsByLayersViewModel.Items)
            {
                item.RaisePropertyChanged(propertyName);
                item.RaiseValidationChanged();
            }
        }

        #endregion Gap

        #region ITrackableViewModel Members

        /// <summary>
        /// Case-insensitive set of the property names for which IsSupportTracking answers true. The
        /// OnCurrentStack text properties and the stack and profile selections are not in it.
        /// </summary>
        private static readonly System.Collections.Generic.HashSet<string> trackableProperties = new System.Collections.Generic.HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            nameof(MinimumWidthValue),
            nameof(PreferredWidthValue),
            nameof(MaximumWidthValue),
            nameof(MinimumGapValue),
            nameof(PreferredGapValue),
            nameof(MaximumGapValue),
            nameof(MaximumUncoupledLength)
        };

        public bool IsSupportTracking(string propertyName)
        {
            return trackableProperties.Contains(propertyName);
        }

        #endregion

        /// <summary>
        /// An empty property name makes each row announce all its properties before the base
        /// refresh runs.
        /// </summary>
        public override void UpdateView()
        {
            foreach (var item in DiffPairsByLayersViewModel.Items)
            {
                item.RaisePropertyChanged(string.Empty);
            }

            base.UpdateView();
        }
        /// <summary>
        /// IsUpdateSuspended stays true while the rows are rebuilt from the restored rule data and
        /// the view is refreshed. The finally block clears it even if rebuilding throws.
        /// </summary>
        public override void RefreshViewForUndo()
        {
            IsUpdateSuspended = true;
            try
            {
                UpdateLayersCollection();
                UpdateView();
            }
            finally
            {
                IsUpdateSuspended = false;
            }
        }
    }
}
