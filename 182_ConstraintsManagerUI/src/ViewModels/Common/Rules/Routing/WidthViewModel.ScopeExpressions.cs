/*
 * Presents a width rule for editing: the rows for the selected layer stack, and summary ranges of
 * minimum, preferred and maximum width. Initialize builds the impedance profile list, the layer
 * stack list and the row container, then fills the rows through UpdateLayersCollection. When an
 * impedance profile is in use, only layers with an enabled and valid transmission line in that
 * profile get a row. Editing a summary value hands the parsed length to the repository, either for
 * the rule or for the selected stack, then recomputes the ranges and notifies every row. Each
 * row's ValueChanged is wired to UpdateValues, so editing a single layer also refreshes the
 * summaries.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Messages.System;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using ConstraintsManager.UI.ViewModels.Common.Rules.ScopeExpressions;
using Infrastructure.Messaging.Interfaces;

using Resources = ConstraintsManager.UI.Properties.Resources;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing
{
    internal sealed class WidthViewModel : BaseRuleViewModel<IWidthData>, ITrackableViewModel, ISupportValidationViewModel
    {
        /// <summary>
        /// The unprefixed ranges span every layer of every stack in LayerStackToLayerDataMap, while
        /// the CurrentStack ranges span only the rows in WidthByLayersViewModel.Items, which may be
        /// fewer when an impedance profile filters layers.
        /// </summary>
        private RangeLengthValueViewModel MinRange { get; } = new();

        private RangeLengthValueViewModel CurrentStackMinRange { get; } = new();

        private RangeLengthValueViewModel PreferredRange { get; } = new();

        private RangeLengthValueViewModel CurrentStackPreferredRange { get; } = new();

        private RangeLengthValueViewModel MaximumRange { get; } = new();

        private RangeLengthValueViewModel CurrentStackMaximumRange { get; } = new();

        public WidthViewModel(IWidthData ruleData, IRepository repository,
            IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) :
            base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
            // This runs in the constructor because the property getters read
            // AvailableImpedanceProfiles, LayerStacks and WidthByLayersViewModel, which only
            // Initialize creates.
            Initialize();
        }

        #region Properties

        public ObservableCollection<ImpedanceProfileViewModel> AvailableImpedanceProfiles
        {
            get;
            private set;
        }

        public ImpedanceProfileViewModel ImpedanceProfile
        {
            get
            {
                // When the rule uses no profile, this returns the empty placeholder that
                // Initialize puts first in the list.
                if (!RuleData.UseImpedanceProfile)
                {
                    return AvailableImpedanceProfiles.FirstOrDefault(p => p.IsEmptyValue);
                }

                // The match is by reference identity of the wrapped data, so this returns null if
                // RuleData.Impedance is not one of the wrapped Impedances.
                return AvailableImpedanceProfiles.FirstOrDefault(p => p.GetSourceObject() == RuleData.Impedance);
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_ImpedanceProfile, () =>
                {
                    // A null or placeholder selection clears the profile by passing null to the
                    // repository.
                    if (value == null || value.IsEmptyValue)
                    {
                        Repository.Rules.WidthSetImpedanceProfile(RuleData, null);
                    }
                    else
                    {
                        Repository.Rules.WidthSetImpedanceProfile(RuleData, value.GetSourceObject());
                    }
                    // UseImpedanceProfile reads RuleData after the repository call, so the row
                    // container gets the updated flag. The rows are then rebuilt, because the
                    // profile decides which layers are listed.
                    WidthByLayersViewModel.UseImpedanceProfile = UseImpedanceProfile;
                    UpdateLayersCollection();
                    OnPropertyChanged(nameof(ImpedanceProfile));
                    OnPropertyChanged(nameof(UseImpedanceProfile));
                });
            }
        }

        /// <summary>
        /// Checks the per-layer data of every stack, not just the rows shown, so an invalid layer
        /// on a hidden stack still reports an error.
        /// </summary>
        public override bool HasValidationError =>
            base.HasValidationError || RuleData.LayerStackToLayerDataMap.SelectMany(x => x.Value.Values)
                .Any(width => width.HasInvalidData);

        public ObservableCollection<LayerStackViewModel> LayerStacks { get; private set; }

        public WidthByLayersViewModel WidthByLayersViewModel { get; private set; }

        public LayerStackViewModel LayerStack
        {
            get
            {
                // Falls back to the first stack when the rule has none set, and yields null when
                // LayerStacks is empty.
                return RuleData.LayerStack == null
                    ? LayerStacks.FirstOrDefault()
                    : LayerStacks.FirstOrDefault(vm => vm.GetSourceObject() == RuleData.LayerStack);
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_LayerStack, () =>
                {
                    Repository.Rules.WidthSetLayerStack(RuleData, value.GetSourceObject());
                    // The rows are rebuilt for the new stack before the current-stack ranges are
                    // computed, because those ranges are taken from the rows.
                    UpdateLayersCollection();
                    UpdateCurrentStackValues();
                    OnPropertyChanged(nameof(LayerStack));
                });
                
            }
        }

        /// <summary>
        /// Applies to the whole rule, outside a transaction, unlike the current-stack setters
        /// below.
        /// </summary>
        public string MinimumValue
        {
            get
            {
                return MinRange.GetRangeValue();
            }
            set
            {
                // Text that does not parse skips the repository, but the refresh still runs, so
                // the field goes back to showing the range of the stored values.
                if (LengthValue.TryParse(value, out var width))
                {
                    Repository.Rules.WidthSetMinimum(RuleData, width);
                }
                UpdateValues(nameof(IWidthByLayerData.Minimum));
                RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Minimum));
                // Raised because the new value may change HasInvalidData on any layer.
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        public string MinimumOnCurrentStackValue
        {
            get
            {
                return CurrentStackMinRange.GetRangeValue();
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_MinimumWidth, () =>
                {
                    // Only writes when a stack is selected and wraps real data. The refresh below
                    // runs either way.
                    if (LengthValue.TryParse(value, out var width) && LayerStack.GetSourceObject() != null)
                    {
                        Repository.Rules.WidthOnStackSetMinimum(RuleData, LayerStack.GetSourceObject(), width);
                    }
                    UpdateValues(nameof(IWidthByLayerData.Minimum));
                    RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Minimum));
                    OnPropertyChanged(nameof(HasValidationError));
                });
            }
        }

        public string PreferredValue
        {
            get
            {
                return PreferredRange.GetRangeValue();
            }
            set
            {
                if (LengthValue.TryParse(value, out var width))
                {
                    Repository.Rules.WidthSetPreferred(RuleData, width);
                }
                UpdateValues(nameof(IWidthByLayerData.Preferred));
                RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Preferred));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        public string PreferredOnCurrentStackValue
        {
            get
            {
                return CurrentStackPreferredRange.GetRangeValue();
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_PreferredWidth, () =>
                {
                    if (LengthValue.TryParse(value, out var width) && LayerStack.GetSourceObject() != null)
                    {
                        Repository.Rules.WidthOnStackSetPreferred(RuleData, LayerStack.GetSourceObject(), width);
                    }
                    UpdateValues(nameof(IWidthByLayerData.Preferred));
                    RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Preferred));
                    OnPropertyChanged(nameof(HasValidationError));
                });
            }
        }

        public string MaximumValue
        {
            get
            {
                return MaximumRange.GetRangeValue();
            }
            set
            {
                if (LengthValue.TryParse(value, out var width))
                {
                    Repository.Rules.WidthSetMaximum(RuleData, width);
                }
                UpdateValues(nameof(IWidthByLayerData.Maximum));
                RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Maximum));
                OnPropertyChanged(nameof(HasValidationError));
            }
        }

        public string MaximumOnCurrentStackValue
        {
            get
            {
                return CurrentStackMaximumRange.GetRangeValue();
            }
            set
            {
                ExecuteInTransaction(value, Resources.UndoCmdDesc_Physical_MaximumWidth, () =>
                {
                    if (LengthValue.TryParse(value, out var width) && LayerStack.GetSourceObject() != null)
                    {
                        Repository.Rules.WidthOnStackSetMaximum(RuleData, LayerStack.GetSourceObject(), width);
                    }
                    UpdateValues(nameof(IWidthByLayerData.Maximum));
                    RaiseChildPropertiesChanged(nameof(IWidthByLayerData.Maximum));
                    OnPropertyChanged(nameof(HasValidationError));
                });
            }
        }

        /// <summary>
        /// These are read straight from RuleData on each access.
        /// </summary>
        public bool Connected => RuleData.Connected;

        public bool UseImpedanceProfile => RuleData.UseImpedanceProfile;

        /// <summary>
        /// True only with two or more stacks.
        /// </summary>
        public bool IsMultipleStacksView => LayerStacks.Count > 1;

        /// <summary>
        /// The count includes the empty placeholder, so this is true only when at least one real
        /// profile exists.
        /// </summary>
        public bool IsImpedanceProfilesAvailable => AvailableImpedanceProfiles.Count > 1;

        #endregion

        #region Helper

        private void Initialize()
        {
            // Modification is suspended while the collections are built. The finally block always
            // sends the matching false, even if construction throws.
            Messenger.Send(new SuspendModificationMessage(this, true));

            try
            {
                AvailableImpedanceProfiles = new ObservableCollectionEx<ImpedanceProfileViewModel>();
                // The placeholder goes first so the ImpedanceProfile getter can find it and the
                // count test in IsImpedanceProfilesAvailable works.
                AvailableImpedanceProfiles.Add(ImpedanceProfileViewModel.EmptyProfile);
                foreach (IImpedanceProfileData impedance in RuleData.Impedances)
                {
                    var container = new ImpedanceProfileViewModel(impedance);
                    AvailableImpedanceProfiles.Add(container);
                }

                LayerStacks = new ObservableCollection<LayerStackViewModel>(
                    RuleData.LayerStacks.Select(ls =>
                    {
                        return new LayerStackViewModel(ls);
                    }));

                // Must exist before UpdateLayersCollection, which clears and fills its Items.
                WidthByLayersViewModel = new WidthByLayersViewModel(Messenger, UndoManager, RuleData.UseImpedanceProfile, Repository.FeatureSupportInfoProvider);
                UpdateLayersCollection();
                // Raised because LayerStacks has just been assigned and the getter depends on its
                // count.
                OnPropertyChanged(nameof(IsMultipleStacksView));
            }
            finally
            {
                Messenger.Send(new SuspendModificationMessage(this, false));
            }
        }

        private void UpdateLayersCollection()
        {
            // Filtering by profile needs both the rule flag and at least one real profile.
            // Otherwise every layer of the stack is listed.
            if (UseImpedanceProfile && IsImpedanceProfilesAvailable)
            {
                FillLayersBasedOnSelectedStackAndImpedanceProfile(LayerStack, ImpedanceProfile);
            }
            else
            {
                FillLayersBasedOnSelectedStack(LayerStack);
            }
            // The view is refreshed and the ranges recomputed after the rows change, because both
            // depend on the new Items.
            WidthByLayersViewModel.RefreshView();
            UpdateValues();
        }

        private void FillLayersBasedOnSelectedStack(LayerStackViewModel currentLayerStack)
        {
            // Clearing comes first so that old rows are dropped and unsubscribed even when the
            // early return below leaves the list empty.
            ClearWidthByLayers();

            ILayerStackData layerStackData = currentLayerStack?.GetSourceObject();

            // With no stack selected, or a stack missing from the map, the list stays empty.
            if (layerStackData == null || !RuleData.LayerStackToLayerDataMap.TryGetValue(layerStackData, out var widthByLayers))
            {
                return;
            }

            foreach (KeyValuePair<uint, IWidthByLayerData> widthByLayerData in widthByLayers)
            {
                var vm = new WidthByLayerViewModel(widthByLayerData.Value, RuleInfoProvider, Repository, Messenger, UndoManager);
                // Each row reports its edits to UpdateValues, so the summary ranges follow
                // per-layer changes.
                vm.ValueChanged += UpdateValues;
                WidthByLayersViewModel.Items.Add(vm);
            }
        }

        private void FillLayersBasedOnSelectedStackAndImpedanceProfile(LayerStackViewModel currentLayerStack, ImpedanceProfileViewModel currentImpedanceProfile)
        {
            // Selecting the placeholder means no filtering, so the whole stack is listed.
            if (currentImpedanceProfile.IsEmptyValue)
            {
                FillLayersBasedOnSelectedStack(currentLayerStack);
                return;
            }

            ClearWidthByLayers();
            ILayerStackData layerStackData = currentLayerStack.GetSourceObject();
            IImpedanceProfileData impedanceData = currentImpedanceProfile.GetSourceObject();

            // If the stack has no width data, or the profile has no transmission lines for it, no
            // rows are shown.
            if (!RuleData.LayerStackToLayerDataMap.ContainsKey(layerStackData) ||
                !impedanceData.TransmissionLinesForStack.ContainsKey(layerStackData.Id))
            {
                return;
            }

            // ToDictionary needs each LayerId to be unique within the stack's lines; a duplicate
            // throws ArgumentException.
            var transmissionLinesInLayers = impedanceData.TransmissionLinesForStack[layerStackData.Id]
                .ToDictionary(tl => tl.LayerId);

            foreach (var layerData in RuleData.LayerStackToLayerDataMap[layerStackData])
            {
                // A layer is listed only if its key matches a transmission line's LayerId and that
                // line is both enabled and valid.
                if (transmissionLinesInLayers.TryGetValue(layerData.Key, out var tl)
                    && tl.IsEnabled
                    && tl.IsValid)
                {
                    var vm = new WidthByLayerViewModel(layerData.Value, RuleInfoProvider, Repository, Messenger, UndoManager);
                    // Only layers still at their default values are seeded from the transmission
                    // line, so values already set are kept.
                    if (layerData.Value.HasDefaultValues)
                    {
                        vm.InitializeImpedanceData(tl);
                    }

                    vm.ValueChanged += UpdateValues;
                    WidthByLayersViewModel.Items.Add(vm);
                }
            }
        }

        /// <summary>
        /// Handlers are detached before clearing, so removed rows no longer trigger UpdateValues.
        /// </summary>
        private void ClearWidthByLayers()
        {
            foreach (var item in WidthByLayersViewModel.Items)
            {
                item.ValueChanged -= UpdateValues;
            }

            WidthByLayersViewModel.Items.Clear();
        }

        /// <summary>
        /// Uses the PropertyChanged signature. The changed property name decides which ranges are
        /// recomputed, then the view is refreshed.
        /// </summary>
        public void UpdateValues(object sender, PropertyChangedEventArgs args)
        {
            UpdateValues(args.PropertyName);
            WidthByLayersViewModel.RefreshView();
        }

        /// <summary>
        /// A null or empty name means all properties changed, so all three ranges are recomputed.
        /// Any other unrecognised name recomputes nothing.
        /// </summary>
        private void UpdateValues(string propertyName = null)
        {
            switch (propertyName)
            {
                case "":
                case null:
                    UpdateMinimumValues();
                    UpdatePreferredValues();
                    UpdateMaximumValues();
                    break;
                case nameof(IWidthByLayerData.Minimum):
                    UpdateMinimumValues();
                    break;
                case nameof(IWidthByLayerData.Maximum):
                    UpdateMaximumValues();
                    break;
                case nameof(IWidthByLayerData.Preferred):
                    UpdatePreferredValues();
                    break;
            }
        }

        /// <summary>
        /// Recomputes only the current-stack ranges from the shown rows and resets them when there
        /// are no rows.
        /// </summary>
        private void UpdateCurrentStackValues()
        {
            if (WidthByLayersViewModel.Items.Count == 0)
            {
                CurrentStackPreferredRange.Reset();
                CurrentStackMaximumRange.Reset();
                CurrentStackMinRange.Reset();
            }
            else
            {
                CurrentStackPreferredRange.From = WidthByLayersViewModel.Items.Min(data => data.Preferred);
                CurrentStackPreferredRange.To = WidthByLayersViewModel.Items.Max(data => data.Preferred);

                CurrentStackMaximumRange.From = WidthByLayersViewModel.Items.Min(data => data.Maximum);
                CurrentStackMaximumRange.To = WidthByLayersViewModel.Items.Max(data => data.Maximum);

                CurrentStackMinRange.From = WidthByLayersViewModel.Items.Min(data => data.Minimum);
                CurrentStackMinRange.To = WidthByLayersViewModel.Items.Max(data => data.Minimum);
            }
            OnPropertyChanged(nameof(MinimumOnCurrentStackValue));
            OnPropertyChanged(nameof(PreferredOnCurrentStackValue));
            OnPropertyChanged(nameof(MaximumOnCurrentStackValue));
        }

        /// <summary>
        /// The emptiness test uses the shown rows, so with no rows on the current stack both ranges
        /// are reset. For example, with stack A at preferred 4 and 6 and stack B at 5 and 9, and A
        /// shown, PreferredRange runs from 4 to 9 and CurrentStackPreferredRange from 4 to 6.
        /// </summary>
        private void UpdatePreferredValues()
        {
            if (WidthByLayersViewModel.Items.Count == 0)
            {
                PreferredRange.Reset();
                CurrentStackPreferredRange.Reset();
            }
            else
            {
                // Flattens every layer of every stack in the rule, not just the shown rows.
                List<IWidthByLayerData> width = RuleData.LayerStackToLayerDataMap
                    .SelectMany(x => x.Value.Values).ToList();
                PreferredRange.From = width.Min(data => data.Preferred);
                PreferredRange.To = width.Max(data => data.Preferred);

                CurrentStackPreferredRange.From = WidthByLayersViewModel.Items.Min(data => data.Preferred);
                CurrentStackPreferredRange.To = WidthByLayersViewModel.Items.Max(data => data.Preferred);
            }
            OnPropertyChanged(nameof(PreferredValue));
            OnPropertyChanged(nameof(PreferredOnCurrentStackValue));
        }

        private void UpdateMaximumValues()
        {
            // Same pattern as the preferred ranges, applied to Maximum.
            if (WidthByLayersViewModel.Items.Count == 0)
            {
                MaximumRange.Reset();
                CurrentStackMaximumRange.Reset();
            }
            else
            {
                List<IWidthByLayerData> width = RuleData.LayerStackToLayerDataMap
                    .SelectMany(x => x.Value.Values).ToList();
                MaximumRange.From = width.Min(data => data.Maximum);
                MaximumRange.To = width.Max(data => data.Maximum);

                CurrentStackMaximumRange.From = WidthByLayersViewModel.Items.Min(data => data.Maximum);
                CurrentStackMaximumRange.To = WidthByLayersViewModel.Items.Max(data => data.Maximum);
            }
            OnPropertyChanged(nameof(MaximumValue));
            OnPropertyChanged(nameof(MaximumOnCurrentStackValue));
        }

        private void UpdateMinimumValues()
        {
            // Same pattern as the preferred ranges, applied to Minimum.
            if (WidthByLayersViewModel.Items.Count == 0)
            {
                MinRange.Reset();
                CurrentStackMinRange.Reset();
            }
            else
            {
                List<IWidthByLayerData> width = RuleData.LayerStackToLayerDataMap
                    .SelectMany(x => x.Value.Values).ToList();
                MinRange.From = width.Min(data => data.Minimum);
                MinRange.To = width.Max(data => data.Minimum);

                CurrentStackMinRange.From = WidthByLayersViewModel.Items.Min(data => data.Minimum);
                CurrentStackMinRange.To = WidthByLayersViewModel.Items.Max(data => data.Minimum);
            }
            OnPropertyChanged(nameof(MinimumValue));
            OnPropertyChanged(nameof(MinimumOnCurrentStackValue));
        }

        /// <summary>
        /// After a summary edit the underlying data for every row may have changed, so each row
        /// re-raises the named property and its validation state before the container is told its
        /// rows changed.
        /// </summary>
        private void RaiseChildPropertiesChanged(string propertyName)
        {
            foreach (var row in WidthByLayersViewModel.Items)
            {
                row.RaisePropertyChanged(propertyName);
                row.RaiseValidationChanged();
            }
            WidthByLayersViewModel.NotifyRowsChanged();
        }

        #endregion

        #region Support Tracking

        /// <summary>
        /// Matching ignores case. Only the three rule-wide values are listed; the current-stack
        /// values are not.
        /// </summary>
        private static readonly HashSet<string> trackableProperties = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            nameof(MinimumValue), nameof(PreferredValue), nameof(MaximumValue)
        };

        public bool IsSupportTracking(string propertyName)
        {
            return trackableProperties.Contains(propertyName);
        }

        #endregion

        #region Refresh view

        public override void UpdateView()
        {
            foreach (var widthData in WidthByLayersViewModel.Items)
            {
                // An empty property name tells each row that all of its properties changed.
                widthData.RaisePropertyChanged(string.Empty);
            }
            WidthByLayersViewModel.RefreshView();

            base.UpdateView();
        }

        public override void RefreshViewForUndo()
        {
            // The rows are rebuilt while updates are suspended. The finally block clears the flag
            // even if rebuilding throws, and UpdateView runs only after the flag is cleared.
            IsUpdateSuspended = true;

            try
            {
                UpdateLayersCollection();
            }
            finally
            {
                IsUpdateSuspended = false;
            }

            UpdateView();
        }

        #endregion
    }
}
