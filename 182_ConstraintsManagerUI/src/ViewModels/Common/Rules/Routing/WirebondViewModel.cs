/*
 * Edits the five length settings of a wire bonding rule: bond finger space and margin,
 * wire-to-wire distance, and minimum and maximum wire length. Each getter reads the value straight
 * from the rule data. Each setter passes the new value, a repository setter and an undo
 * description to the base class's SetValueInTransaction. That method decides how the change is
 * applied and recorded. This class keeps no state of its own.
 */
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Routing;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Routing
{
    /// <summary>
    /// The wire bonding rule: bond finger space and margin, wire-to-wire distance and wire lengths.
    /// </summary>
    internal sealed class WirebondViewModel : BaseRuleViewModel<IWirebondData>
    {
        public WirebondViewModel(IWirebondData ruleData, IRepository repository, IMessenger messenger,
            IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider)
            : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        public LengthValue BondFingerSpace
        {
            get => RuleData.BondFingerSpace;
            // The lambda uses the data and value it is handed instead of capturing RuleData, so
            // the repository setter acts on whatever data the base class passes in.
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.WirebondSetBondFingerSpace(data, val), Resources.UndoCmdDesc_Routing_WireBondingFingerSpace);
        }

        public LengthValue BondFingerMargin
        {
            get => RuleData.BondFingerMargin;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.WirebondSetBondFingerMargin(data, val), Resources.UndoCmdDesc_Routing_WireBondingFingerMargin);
        }

        public LengthValue WireToWire
        {
            get => RuleData.WireToWire;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.WirebondSetWireToWire(data, val), Resources.UndoCmdDesc_Routing_WireBondingWireToWire);
        }

        /// <summary>
        /// The minimum and maximum wire lengths are stored through separate repository calls, and
        /// this class itself checks no order between them.
        /// </summary>
        public LengthValue MinWireLength
        {
            get => RuleData.MinWireLength;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.WirebondSetMinWireLength(data, val), Resources.UndoCmdDesc_Routing_WireBondingMinWireLength);
        }

        public LengthValue MaxWireLength
        {
            get => RuleData.MaxWireLength;
            set => SetValueInTransaction(value, (data, val) => Repository.Rules.WirebondSetMaxWireLength(data, val), Resources.UndoCmdDesc_Routing_WireBondingMaxWireLength);
        }
    }
}
