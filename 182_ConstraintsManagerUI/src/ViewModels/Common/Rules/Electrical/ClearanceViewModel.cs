/*
 * Builds the clearance rule view model. The constructor creates the advanced and simple row lists
 * from the rule's clearance matrix, then lays out the grid columns for the current mode. Each
 * advanced row maps to one object type, while simple mode folds all copper types into one Copper
 * row and all track types into one Track row. SwitchToSimpleMode condenses advanced matrix maxima
 * into the simple rows, and the view-mode labels and the IsSimpleRule flag provide the two mode
 * choices.
 */
using System.Linq;
using Melnotro.Data.Dimensional;
using Melnotro.Dxp.Classes;
using Constants = ConstraintsManager.Contracts.Constants;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.Contracts.DataModels.Rules;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules.Primitives;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Undo.ModInfo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using ConstraintsManager.UI.ViewModels.Common.Rules.Common;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public partial class ClearanceViewModel : TableStyleBaseRuleViewModel<IClearanceData, ClearanceItemViewModel>, IClearanceViewModel
    {
        public ClearanceViewModel(IClearanceData ruleData,
                                     IRepository repository,
                                     IMessenger messenger,
                                     IUndoManager undoManager,
                                     IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
            // Both lists must exist before FillClearanceItems adds rows to them.
            AdvancedItems = new Melnotro.Controls.Wpf.ObservableCollectionEx<ClearanceItemViewModel>();
            SimpleItems = new Melnotro.Controls.Wpf.ObservableCollectionEx<ClearanceItemViewModel>();

            FillClearanceItems(repository);
            // Columns are laid out after the rows exist, and their set follows IsAdvancedMode as
            // read from RuleData.
            UpdateTableStructure();
            NotifyRowsChanged();
        }

        #region Items
        private void FillClearanceItems(IRepository repository)
        {
            ClearanceItemViewModel copperModel = null;
            ClearanceItemViewModel trackModel = null;

            // Row types are the distinct first types of the matrix keys, sorted by enum value, so
            // the first copper or track type met is the lowest one.
            var clearanceTypeList = RuleData.ClearanceByObjectTypeMatrix
                .Select(x => x.Key.ClearanceType1)
                .Distinct()
                .OrderBy(x => x);

            foreach (var clearanceType in clearanceTypeList)
            {
                // Types in UnusedClearanceTypes get neither an advanced nor a simple row.
                if (!Constants.Rules.UnusedClearanceTypes.Contains(clearanceType))
                {
                    // Add Advanced
                    var advancedModel = new ClearanceItemViewModel(this, clearanceType, Repository, UndoManager, RuleInfoProvider);
                    advancedModel.ValueChanged += OnClearanceItemValueChanged;
                    AdvancedItems.Add(advancedModel);

                    // Add Simple
                    if (Constants.Rules.CopperClearanceTypes.Contains(clearanceType))
                    {
                        // Only the first copper type creates the shared Copper row; later copper
                        // types add advanced rows only.
                        if (copperModel == null)
                        {
                            copperModel = new ClearanceItemViewModel(this, clearanceType, repository, UndoManager,
                                RuleInfoProvider, false, Resources.ViewModel_ObjectClearanceType_Copper);
                            copperModel.ValueChanged += OnClearanceItemValueChanged;

                            // Disables columns based on the first copper type's own ClearanceType,
                            // whereas the Track row below always uses Track.
                            DisableUnusedSimpleValues(clearanceType, copperModel);
                            SimpleItems.Add(copperModel);
                        }
                    }
                    else if (Constants.Rules.TrackClearanceTypes.Contains(clearanceType))
                    {
                        // Likewise, only the first track type creates the single Track row.
                        if (trackModel == null)
                        {
                            trackModel = new ClearanceItemViewModel(this, clearanceType, repository, UndoManager,
                                RuleInfoProvider, false, Resources.ViewModel_ObjectClearanceType_Track);
                            trackModel.ValueChanged += OnClearanceItemValueChanged;

                            DisableUnusedSimpleValues(ObjectClearanceType.Track, trackModel);
                            SimpleItems.Add(trackModel);
                        }
                    }
                    else
                    {
                        // Every other type gets its own simple row. Each row, simple or advanced,
                        // subscribes to OnClearanceItemValueChanged.
                        var simpleModel = new ClearanceItemViewModel(this, clearanceType, repository, UndoManager,
                            RuleInfoProvider, false);
                        simpleModel.ValueChanged += OnClearanceItemValueChanged;

                        SimpleItems.Add(simpleModel);

                        DisableUnusedSimpleValues(clearanceType, simpleModel);
                    }
                }
            }
        }

        /// <summary>
        /// Copies advanced matrix maxima into the simple rows. A row is left untouched whenever its
        /// maximum equals the default, so default values are not written as explicit ones.
        /// </summary>
        private void SwitchToSimpleMode()
        {
            // For Track get maximum value from matrix of  Clearance Types combinations
            var maxTrackValue = GetMaximumTrackValue(Constants.Rules.TrackClearanceTypes);

            // IF the maximum value is the same as the default value then don't update it
            if (maxTrackValue != Constants.Rules.DefaultClearance)
            {
                // Both the Track and the Copper maxima below are stored on the simple row whose
                // ClearanceType is Arc.
                SimpleItems.FirstOrDefault(model => model.ClearanceType == ObjectClearanceType.Arc).Track = maxTrackValue;
            }

            // For Copper get maximum value from matrix of  Clearance Types combinations
            var maxCopperValue =  GetMaximumTrackValue(Constants.Rules.CopperClearanceTypes);

            // IF the maximum value is the same as the default value then don't update it
            if (maxCopperValue != Constants.Rules.DefaultClearance)
            {
                SimpleItems.FirstOrDefault(model => model.ClearanceType == ObjectClearanceType.Arc).Copper = maxCopperValue;
            }

            // For copper objects get maximum value from matrix of  Clearance Types combinations
            var maxPolygonValue =  GetMaximumCopperValue(Constants.Rules.CopperClearanceTypes);

            // IF the maximum value is the same as the default value then don't update it
            if (maxPolygonValue != Constants.Rules.DefaultClearance)
            {
                // The copper-to-copper maximum goes to the simple row whose type is Fills.
                SimpleItems.FirstOrDefault(model => model.ClearanceType == ObjectClearanceType.Fills).Copper = maxPolygonValue;
            }

            // For Objects (with presumtion of copper objects)  get maximum value from matrix of  Clearance Types combinations
            foreach (var item in SimpleItems)
            {
                // Arc and Fills rows were set above, so the loop skips them and takes each other
                // row's maximum against the copper types.
                if (item.ClearanceType != ObjectClearanceType.Arc && item.ClearanceType != ObjectClearanceType.Fills)
                {
                    var maxValue = GetMaximumCopperValue(new[] { item.ClearanceType });

                    // We have to be more specific for the holes clearance because they have non zero value by default
                    var defaultValue = item.ClearanceType == ObjectClearanceType.Hole
                                            ? Constants.Rules.DefaultHoleClearance
                                            : Constants.Rules.DefaultClearance;

                    // IF the maximum value is the same as the default value then don't update it
                    if (maxValue != defaultValue)
                    {
                        item.Copper = maxValue;
                    }
                }
            }
        }

        #endregion

    #region Mode

        /// <summary>
        /// Starts true; nothing in this class ties it to IsAdvancedMode.
        /// </summary>
        private bool isSimpleRule = true;

        /// <summary>
        /// Key false gives the Simple label and key true the Advanced label, the same polarity as
        /// IsAdvancedMode.
        /// </summary>
        public Melnotro.Dxp.Classes.ObservableDictionary<bool, string> ViewModes { get; }
            = new() {
                { false, Properties.Resources.ViewModel_Rule_Simple },
                { true, Properties.Resources.ViewModel_Rule_Advanced }
            };

        public bool IsSimpleRule
        {
            get => isSimpleRule;
            set => Set(ref isSimpleRule, value);
        }

    #endregion
}
}
