/*
 * Exposes a layer-pairs rule's single enforcement flag to the view as a read-only value read from
 * RuleData.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Manufacturing
{
    internal sealed class LayerPairsViewModel : BaseRuleViewModel<ILayerPairsData>
    {
        public LayerPairsViewModel(ILayerPairsData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// There is no setter, so the value reflects RuleData at each read and any change must
        /// happen outside this view model.
        /// </summary>
        public bool EnforceLayerPairSettings
        {
            get
            {
                return RuleData.EnforceLayerPairSettings;
            }
        }
    }
}
