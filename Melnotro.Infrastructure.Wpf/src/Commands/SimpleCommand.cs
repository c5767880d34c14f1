using System;

namespace Melnotro.Infrastructure.Wpf.Commands
{
    /// <summary>
    /// The infrastructure's name for the control library's command over an action without
    /// parameter and an optional can-execute test.
    /// </summary>
    public class SimpleCommand : Melnotro.Controls.Wpf.SimpleCommand
    {
        public SimpleCommand(Action execute, Func<bool> canExecute = null)
            : base(execute, canExecute)
        {
        }
    }
}
