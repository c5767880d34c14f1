using System.Windows;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using DXP;

namespace PDNAnalyzer.PcbIntegration
{
    /// <summary>
    /// The PCB editor's PDN panel: a panel form hosting the inspector (or its placeholder while no
    /// analysis is open).
    /// </summary>
    public class PdnaViolationPanelForm : ServerPanelForm
    {
        private readonly ElementHost host = new ElementHost { Dock = DockStyle.Fill };

        public PdnaViolationPanelForm(UIElement content)
        {
            Controls.Add(host);
            SetContentHost(content);
        }

        /// <summary>Shows another element in the panel.</summary>
        public void SetContentHost(UIElement content)
        {
            host.Child = content;
        }
    }
}
