/*
 * Supplies the undo contexts and scope data for clearance edits. With a rule info provider, edits
 * are recorded against that rule; otherwise they are recorded against the Board domain and the
 * Scope and RuleScope pair. It also holds the display labels for each NetScope and refreshes the
 * items after an undo.
 */
using System.Collections.Generic;
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.Properties;
using Melnotro.Data.Dimensional;
using Melnotro.Controls.Wpf;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.DataModels;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.Contracts.DataModels.Scopes;
using FastWpfGrid;
using ConstraintsManager.UI.ViewModels.Common.GridSource;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Electrical
{
    public partial class ClearanceViewModel : IClearanceScopeProvider
    {
        /// <summary>
        /// Scope and RuleScope are read only when RuleInfoProvider is null, in
        /// CreateModificationContext and in the undo description of the MinimumValue setter.
        /// </summary>
        public IScopeData Scope { get; set; }

        public IScopeData RuleScope { get; set; }

        private readonly Dictionary<NetScope, string> availableNetScopes = new()
                {
                    { NetScope.DifferentNets, Resources.ViewModel_Rule_DifferentNetsOnly },
                    { NetScope.SameNet, Resources.ViewModel_Rule_SameNetOnly },
                    { NetScope.AnyNet, Resources.ViewModel_Rule_AnyNet },
                    { NetScope.DifferentDiffPairs, Resources.ViewModel_Rule_DifferentDiffPairsOnly },
                    { NetScope.SameDiffPair, Resources.ViewModel_Rule_SameDiffPairOnly }
                };

        protected override ModificationContext CreateModificationContext(string desc)
        {
            return RuleInfoProvider is not null
                    ? RuleModificationContext.Create(
                        desc,
                        RuleInfoProvider?.GetRuleInfo(),
                        RuleType,
                        RuleData.AutoId)
                    : ClearanceModificationContext.Create(
                        desc,
                        DataDomain.Board,
                        Scope,
                        RuleScope);
        }

        /// <summary>
        /// Each item refreshes itself first; the shared properties and MinimumValue are then
        /// re-raised so bound views pick up the values restored by undo.
        /// </summary>
        public override void RefreshViewForUndo()
        {
            foreach (var item in Items)
            {
                item.RefreshViewForUndo();
            }

            // Explicitly call only shared properties: since they do not change the values but stateful properties like IsAvailableNow do
            NotifyRefresh();

            OnPropertyChanged(nameof(MinimumValue));
        }

        /// <summary>
        /// Only a Layer-domain rule gets a Layer context. A Board rule, a missing provider or
        /// missing rule info all fall back to Board, and both branches use the same description.
        /// </summary>
        protected override ModificationContext GetBatchModificationContext() => RuleInfoProvider?.GetRuleInfo()?.Domain switch
        {
            DataDomain.Layer => BatchModificationContext.Create(
                Resources.UndoCmdDesc_MultiEdition_ClearanceByLayers, DataDomain.Layer),
            _ => BatchModificationContext.Create(
                Resources.UndoCmdDesc_MultiEdition_ClearanceByLayers, DataDomain.Board),
        };
    }
}
