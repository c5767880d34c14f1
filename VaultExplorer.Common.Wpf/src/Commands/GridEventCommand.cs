using System;
using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Wpf.Classes;

namespace VaultExplorer.Common.Wpf.Commands
{
    /// <summary>
    /// The command a grid's event runs: the event's parameter (GridCommandParameterBase) handed to the
    /// view model's handler.
    /// </summary>
    public class GridEventCommand : RelayCommand<GridCommandParameterBase>
    {
        public GridEventCommand(Action<GridCommandParameterBase> execute)
            : base(execute)
        {
        }
    }
}
