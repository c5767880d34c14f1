/*
 * Shows WPF content inside a DXP server panel through an ElementHost that fills the form; both
 * constructors build the designer layout, apply the theme, and set the resource title.
 */
using System.Windows;
using DXP;
using Melnotro.PCB.CollaborateMerge.Module.Properties;

namespace Melnotro.PCB.CollaborateMerge.Module.DxpIntegration
{
    public sealed partial class CollaborateCompareMergeHostPanelForm : ServerPanelForm
    {
        private void InitPanel()
        {
            DoubleBuffered = true;

            // Replaces the fixed gray from InitializeComponent, so InitPanel must run after it.
            BackColor = DxpThemeManager.ColorPanelBody;
        }

        public CollaborateCompareMergeHostPanelForm(UIElement wpfContent)
        {
            InitializeComponent();
            InitPanel();

            // ContentHost exists only once InitializeComponent has run.
            ContentHost.Child = wpfContent;

            this.Text = Resources.PcbCollaborateMerge_Title;
        }

        public CollaborateCompareMergeHostPanelForm()
        {
            // The host stays empty here, because its child remains null.
            InitializeComponent();
            InitPanel();

            this.Text = Resources.PcbCollaborateMerge_Title;
        }
    }
}
