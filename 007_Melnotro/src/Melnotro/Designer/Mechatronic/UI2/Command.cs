using System;
using Melnotro.Designer.Mechatronic.Plugin.Infrastructure;

namespace Melnotro.Designer.Mechatronic.UI2
{
    /// <summary>
    /// The panel's commands: a relay command running an action, with or without the command's
    /// parameter.
    /// </summary>
    public class Command : RelayCommand<object>
    {
        public Command(Action execute) : base(parameter => execute())
        {
        }

        public Command(Action<object> execute) : base(execute)
        {
        }
    }
}
