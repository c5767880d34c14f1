using System.Windows;
using System.Windows.Controls;
using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Common.DocumentViews
{
    /// <summary>
    /// The base of the PCB document panels' WPF content (the board configuration panel).
    /// </summary>
    public class PcbCommonPanelBase : UserControl
    {
        /// <summary>
        /// Selects every tab of each tab control under the element once, so that each tab's content
        /// is made before the panel's data context is set, then selects the tab that was selected.
        /// </summary>
        protected void LoadTabControlsTabItems(DependencyObject dependencyObject)
        {
            foreach (var tabControl in dependencyObject.FindVisualChildren<System.Windows.Controls.TabControl>())
            {
                var selectedIndex = tabControl.SelectedIndex;
                for (var index = 0; index < tabControl.Items.Count; index++)
                {
                    tabControl.SelectedIndex = index;
                    tabControl.UpdateLayout();
                }

                tabControl.SelectedIndex = selectedIndex;
            }
        }
    }
}
