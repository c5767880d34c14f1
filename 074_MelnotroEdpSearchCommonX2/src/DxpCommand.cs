/*
 * Adapts either an external action item or a caption with a delegate into a command. With an
 * action item, the caption, enabled and visible states come from that item. With a delegate,
 * action stays null, so IsEnabled and IsVisible both report true.
 */
using RT_ClientServerInterface;
using Melnotro.Edp.Search.Common.Interfaces;

namespace Melnotro.Edp.Search.Common.X2
{
    public class DxpCommand : IDxpCommand
    {
        private readonly IExternalActionItem action;
        private System.Action executeAction;

        public DxpCommand(IExternalActionItem action)
        {
            this.action = action;
            Caption = action.GetCaption();
            executeAction = () => action?.Execute();
        }

        public DxpCommand(string caption, System.Action executeAction)
        {
            Caption = caption;
            this.executeAction = executeAction;
        }

        public string Caption { get; }

        public bool IsEnabled => action?.GetEnabled() ?? true;

        public bool IsVisible => action?.GetVisible() ?? true;

        /// <summary>
        /// The returned wrapper reads executeAction only when it is invoked, not when Action is
        /// fetched.
        /// </summary>
        public System.Action Action => () => executeAction();
    }
}
