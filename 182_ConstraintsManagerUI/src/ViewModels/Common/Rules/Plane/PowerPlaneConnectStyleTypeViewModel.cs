/*
 * Edits the power plane connection settings of one primitive kind within a power plane connect
 * style rule. Every setter formats an undo description and passes a repository call to
 * SetValueInTransaction. That helper wraps the call in one undo transaction that carries the
 * parent rule's type and AutoId. Getters read straight from the kind's data object.
 */
using System.Runtime.CompilerServices;
using Infrastructure.Messaging.Interfaces;
using ConstraintsManager.Contracts.DataModels.Rules.Plane;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Undo.Context;
using ConstraintsManager.Contracts.Views;
using ConstraintsManager.UI.Properties;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Plane
{
    internal class PowerPlaneConnectStyleTypeViewModel : BaseRuleItemViewModel
    {
        #region Private members
        /// <summary>
        /// Parent rule. Its RuleType and AutoId identify the rule in each undo context, and it is
        /// passed to every repository setter along with connectTypeData.
        /// </summary>
        private readonly IPowerPlaneConnectStyleData ruleData;
        private readonly IPowerPlaneConnectStyleByTypeData connectTypeData;

        private readonly IRepository repository;
        private readonly IMessenger messenger;

        private readonly IRuleInfoProvider ruleInfoProvider;
        #endregion

        #region Life cycle
        public PowerPlaneConnectStyleTypeViewModel(string title, IPowerPlaneConnectStyleData ruleData, IRuleInfoProvider ruleInfoProvider, IPowerPlaneConnectStyleByTypeData data, IRepository repository, IMessenger messenger, IUndoManager undoManager):
            base(title, undoManager)
        {
            this.repository = repository;
            this.messenger = messenger;
            this.ruleData = ruleData;
            this.ruleInfoProvider = ruleInfoProvider;
            connectTypeData = data;
        }
        #endregion

        #region Logic
        /// <summary>
        /// CallerMemberName fills propertyName with the calling property, so a call from the AirGap
        /// setter passes "AirGap" to SetValue. When ruleInfoProvider is null, null rule info is
        /// used.
        /// </summary>
        void SetValueInTransaction(System.Action setter, string desc, [CallerMemberName] string propertyName = null)
        {
            var context = RuleModificationContext.Create(desc, ruleInfoProvider?.GetRuleInfo(),
                ruleData.RuleType, ruleData.AutoId);

            // Disposing the transaction closes it even when the setter throws.
            using (UndoManager.StartTransaction(context))
            {
                SetValue(setter, propertyName);
            }
        }
        #endregion

        public Melnotro.Data.Dimensional.LengthValue AirGap
        {
            get { return connectTypeData.AirGap; }
            set
            {
                var desc = string.Format(Resources.UndoCmdDesc_Plane_PlaneConnectStyleAirGap, value);
                SetValueInTransaction(() => { repository.Rules.PowerPlaneConnectStyleTypeSetAirGap(ruleData, connectTypeData, value); }, desc);
            }
        }

        public Melnotro.Data.Dimensional.LengthValue Expansion
        {
            get { return connectTypeData.Expansion; }
            set
            {
                var desc = string.Format(Resources.UndoCmdDesc_Plane_PlaneConnectStyleExpansion, value);
                SetValueInTransaction(() => { repository.Rules.PowerPlaneConnectStyleTypeSetExpansion(ruleData, connectTypeData, value); }, desc);
            }
        }

        public Melnotro.Data.Dimensional.LengthValue ConductorWidth
        {
            get { return connectTypeData.ConductorWidth; }
            set
            {
                var desc = string.Format(Resources.UndoCmdDesc_Plane_PlaneConnectStyleConductorWidth, value);
                SetValueInTransaction(() =>
                {
                    repository.Rules.PowerPlaneConnectStyleTypeSetConductorWidth(ruleData, connectTypeData, value);
                }, desc);
            }
        }

        public PlaneConnectStyle ConnectStyle
        {
            get { return connectTypeData.ConnectStyle; }
            set
            {
                // The description formats the enum value itself, not a display label.
                var desc = string.Format(Resources.UndoCmdDesc_Plane_PlaneConnectStyle, value);
                SetValueInTransaction(() => { repository.Rules.PowerPlaneConnectStyleTypeSetConnectStyle(ruleData, connectTypeData, value); }, desc);
            }
        }

        public bool IsFourConductorsCount
        {
            get { return ConductorsCount == ConductorsCountType.Four; }
            // Setting false stores Two rather than Auto. The getter reports false for both Two and
            // Auto.
            set { ConductorsCount = value ? ConductorsCountType.Four : ConductorsCountType.Two; }
        }

        public ConductorsCountType ConductorsCount
        {
            get { return connectTypeData.ConductorsCount; }
            set
            {
                var desc = string.Format(Resources.UndoCmdDesc_Plane_PlaneConnectStyleConductors, value);

                SetValueInTransaction(() => { repository.Rules.PowerPlaneConnectStyleTypeSetConductorsCount(ruleData, connectTypeData,
                    value); }, desc);

                // Raised after the transaction has closed. IsFourConductorsCount is derived from
                // ConductorsCount, so bindings to it are told here.
                OnPropertyChanged("IsFourConductorsCount");
            }
        }
    }
}
