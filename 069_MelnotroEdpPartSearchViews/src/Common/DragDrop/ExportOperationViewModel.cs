/*
 * Wraps an export action as a command, and rebuilds its enabled flag, visibility and caption from
 * a state callback on each refresh.
 */
using System;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.PartSearch.Engine.Interfaces.EdpInteraction.SupplyDataInsertion;
using Melnotro.Edp.Search.Common.View.ViewModels.Common;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    public class ExportOperationViewModel : ExportOperationViewModelBase
    {
        private readonly Func<ExportOperationState> getState;

        public ExportOperationViewModel()
        {
        }

        public ExportOperationViewModel(Action action, Func<ExportOperationState> getState)
        {
            Export = new SimpleCommand(action);
            this.getState = getState;
        }

        public override void RefreshState()
        {
            var state = getState.Invoke();

            // A null state gives disabled, hidden and a null caption, because the property
            // patterns fail on null.
            Enabled = state is { Enabled: true };
            Visible = state is { Visible: true };
            Text = state?.Caption;
        }
    }
}
