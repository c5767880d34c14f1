/*
 * An immutable entry in the private-server options menu, holding a display name, a tooltip and a
 * command built from the given action and can-execute check. IsKnownServer is what
 * PrivateServerItemContainerTemplateSelector reads to choose the known-server or regular template.
 */
using Melnotro.License.FrameViews.Infrastructure.ViewModels;
using Melnotro.Controls.Wpf;
using System;
using System.Windows.Input;

namespace Melnotro.License.FrameViews.ViewModels.Licensing.Parts
{
    public class PrivateServerOptionViewModel : ViewModelBase
    {       
        public ICommand Command { get; }

        public string ServerName { get; }
        public string ToolTip { get; }
        public bool IsKnownServer { get; }

        public PrivateServerOptionViewModel(string name, Action commandAction, Func<bool> canExecute, string toolTip, bool isKnownServer)
        {            
            ServerName = name;
            ToolTip = toolTip;
            IsKnownServer = isKnownServer;
            Command = new SimpleCommand(commandAction, canExecute);
        }
    }
}
