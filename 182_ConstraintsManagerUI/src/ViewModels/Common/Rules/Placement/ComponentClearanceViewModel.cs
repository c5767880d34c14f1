/*
 * Exposes one component clearance rule record to the view. Five values are read straight from the
 * rule data, and the vertical mode is the only value written back, through the base class SetValue
 * with a repository call. IsInfiniteVertical shows that same mode as an on/off flag built on
 * VerticalMode.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using Infrastructure.Messaging.Interfaces;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal sealed partial class ComponentClearanceViewModel: BaseRuleViewModel<IComponentClearanceData>
    {
        #region Life cycle
        public ComponentClearanceViewModel(IComponentClearanceData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider):
            base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }
        #endregion

        #region ComponentClearenceViewModel 
        public Melnotro.Data.Dimensional.LengthValue Vertical
        {
            get { return RuleData.Vertical; }
        }

        public Melnotro.Data.Dimensional.LengthValue Horizontal
        {
            get { return RuleData.Horizontal; }
        }

        public bool ShowActual
        {
            get { return RuleData.ShowActual; }
        }

        public bool DontCheckWithout3DBody
        {
            get { return RuleData.DontCheckWithout3DBody; }
        }

        public bool CheckByBoundary
        {
            get { return RuleData.CheckByBoundary; }
        }

        public VerticalClearanceMode VerticalMode
        {
            get { return RuleData.VerticalMode; }
            // The base SetValue is handed the rule data and the new mode and calls the repository
            // setter. The getter always reads the current value back from RuleData.
            set => SetValue(value, (data, val) => Repository.Rules.SetComponentClearanceVerticalMode(data, val));
        }

        /// <summary>
        /// True only when the mode is Infinite. Setting false always stores Vertical, so any other
        /// mode is replaced rather than kept. The extra notification names this property because
        /// the write itself goes through VerticalMode.
        /// </summary>
        public bool IsInfiniteVertical
        {
            get { return VerticalMode == VerticalClearanceMode.Infinite; }
            set { VerticalMode = value ? VerticalClearanceMode.Infinite : VerticalClearanceMode.Vertical; RaisePropertyChanged("IsInfiniteVertical"); }
        }

        #endregion
    }
}
