using System.Windows;
using System.Windows.Automation.Peers;

namespace Melnotro.LayerStackManager.UI.Automation
{
    /// <summary>The automation peer of a control with no peer of its own: it names the control's class.</summary>
    public class GenericAutomationPeer : FrameworkElementAutomationPeer
    {
        public GenericAutomationPeer(FrameworkElement owner)
            : base(owner)
        {
        }

        protected override string GetClassNameCore() => Owner.GetType().Name;

        protected override AutomationControlType GetAutomationControlTypeCore() => AutomationControlType.Custom;
    }
}
