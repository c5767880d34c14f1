/*
 * Shows a room definition rule's lock flags, corner coordinates, placement and confinement style
 * as read-only properties. DefineShapeCommand lets the user redefine the room shape. It creates a
 * temporary confinement rule on the source board, runs RedefineShape on the board's main graphical
 * view, and copies the result into RuleData through the repository.
 */
using System.Windows.Input;
using Melnotro.Controls.Wpf;
using Melnotro.Data.Dimensional;
using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.Repositories;
using ConstraintsManager.Contracts.Undo;
using ConstraintsManager.Contracts.Views;
using DXP;
using Infrastructure.Messaging.Interfaces;
using PCBInterfaces;
using RT_PCB;

namespace ConstraintsManager.UI.ViewModels.Common.Rules.Placement
{
    internal sealed class RoomDefinitionViewModel : BaseRuleViewModel<IRoomDefinitionData>
    {
        private ICommand defineShapeCommand;

        public RoomDefinitionViewModel(IRoomDefinitionData ruleData, IRepository repository, IMessenger messenger, IUndoManager undoManager, IRuleInfoProvider ruleInfoProvider) : base(ruleData, repository, messenger, undoManager, ruleInfoProvider)
        {
        }

        /// <summary>
        /// Created on first access and cached, so the view binds to the same command instance each
        /// time.
        /// </summary>
        public ICommand DefineShapeCommand => defineShapeCommand ?? (defineShapeCommand = new SimpleCommand(DefineShape, CanDefineShape));

        public bool RoomLocked => RuleData.RoomLocked;

        public bool ComponentLocked => RuleData.ComponentLocked;

        public LengthValue X1 => RuleData.X1;

        public LengthValue X2 => RuleData.X2;

        public LengthValue Y1 => RuleData.Y1;

        public LengthValue Y2 => RuleData.Y2;

        public RoomPlacementType Placement => RuleData.Placement;

        public ConfinementStyle Style => RuleData.Style;

        private void DefineShape()
        {
            // Stops early when the source board does not support IPCB_Board4.
            var board = Repository.DataProvider.GetSourceBoard() as IPCB_Board4;
            if (board == null)
                return;

            var client = GlobalVars.Client;
            // The active view is captured before the shape is redefined, so its document can be
            // shown again afterwards.
            var activeView = client.GetCurrentView();

            // The new confinement rule is attached to the board before RedefineShape runs on it.
            var pcbRule = (IPCB_ConfinementConstraint)board.CreateRuleObject(TRuleKind.eRule_ConfinementConstraint);
            pcbRule.SetState_Board((IPCB_Board)board);
            var mainGraphicalView = board.GetState_MainGraphicalView();
            pcbRule.RedefineShape((IPCB_Board)board, mainGraphicalView);

            // Brings back the document that was active before the shape was defined.
            client.ShowDocument(activeView.GetOwnerDocument());
            // Copies the shape from the temporary PCB rule into this view model's rule data.
            Repository.Rules.SetRoomFromPcbRule(RuleData, (IPCB_Rule)pcbRule, Repository);
        }

        /// <summary>
        /// The command is always enabled. A missing board is handled inside DefineShape instead.
        /// </summary>
        private bool CanDefineShape() => true;
    }
}
