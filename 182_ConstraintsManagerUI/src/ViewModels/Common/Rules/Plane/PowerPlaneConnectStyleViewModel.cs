/*
 * Presents a power plane connect style rule. Rule-level values are read from the rule data, while
 * per-kind settings for pads and vias live in two PowerPlaneConnectStyleTypeViewModel children
 * that share this rule data. Only ConductorsCount is written at rule level, through the base
 * SetValue. The pad and via styles forward to the children, which own their undo transactions.
 */
using System.Collections.Generic;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Plane
{
    internal sealed partial class PowerPlaneConnectStyleViewModel: BaseRuleViewModel<IPowerPlaneConnectStyleData>
    {
        #region Private members

        private readonly PowerPlaneConnectStyleTypeViewModel pad;
        private readonly PowerPlaneConnectStyleTypeViewModel via;
        #endregion

        #region Life cycle
        public PowerPlaneConnectStyleViewModel(IPowerPlaneConnectStyleData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider):
            base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
            pad = new PowerPlaneConnectStyleTypeViewModel(Resources.ViewModel_Rule_PadConnection, ruleData, RuleInfoProvider, ruleData.Pad, repository, messenger, undoManager);
            via = new PowerPlaneConnectStyleTypeViewModel(Resources.ViewModel_Rule_ViaConnection, ruleData, RuleInfoProvider, ruleData.Via, repository, messenger, undoManager);
            // Holds the same two children as pad and via, with pad first, so UpdateView can
            // refresh them in one loop.
            PrimitiveConnectStyles = new List<PowerPlaneConnectStyleTypeViewModel>()
            {
                pad,
                via
            };
        }
        #endregion

        public List<PowerPlaneConnectStyleTypeViewModel> PrimitiveConnectStyles { get; }

        public bool IsAdvanced
        {
            get
            {
                return RuleData.Advanced;
            }
        }

        public Melnotro.Data.Dimensional.LengthValue AirGap
        {
            get { return RuleData.AirGap; }
        }

        public Melnotro.Data.Dimensional.LengthValue Expansion
        {
            get { return RuleData.Expansion; }
        }

        public Melnotro.Data.Dimensional.LengthValue ConductorWidth
        {
            get { return RuleData.ConductorWidth; }
        }

        public PlaneConnectStyle ConnectStyle
        {
            get { return RuleData.ConnectStyle; }
        }

        public bool IsFourConductorsCount
        {
            get { return ConductorsCount == ConductorsCountType.Four; }
            // Setting false stores Two rather than Auto; the getter reports false for both.
            set { ConductorsCount = value ? ConductorsCountType.Four : ConductorsCountType.Two; }
        }

        public ConductorsCountType ConductorsCount
        {
            get { return RuleData.ConductorsCount; }
            // The base SetValue passes the rule data and the new value to the repository call.
            set => SetValue(value, (data, val) => Repository.Rules.PowerPlaneConnectStyleSetConductorsCount(data, val));
        }

        public PlaneConnectStyle PadStyle
        {
            get
            {
                return pad.ConnectStyle;
            }
            set
            {
                // The child writes the value inside its own undo transaction and notifies its own
                // ConnectStyle.
                pad.ConnectStyle = value;
            }
        }

        public PlaneConnectStyle ViaStyle
        {
            get
            {
                return via.ConnectStyle;
            }
            set
            {
                via.ConnectStyle = value;
            }
        }

        #region Logic
        public override void UpdateView()
        {
            foreach (var primitianConnectStyle in PrimitiveConnectStyles)
            {
                // An empty name marks every property of each child as changed, so values edited
                // elsewhere are reread before the base refresh.
                primitianConnectStyle.RaisePropertyChanged(string.Empty);
            }

            base.UpdateView();
        }
        #endregion
    }
}
