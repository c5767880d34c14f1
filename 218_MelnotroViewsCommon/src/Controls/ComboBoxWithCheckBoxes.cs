/*
 * Multi-select combo box that reopens its drop-down after each selection so several items can be
 * picked in one visit, and refreshes its displayed text only on a close with no selection in
 * between.
 */
using Melnotro.Controls;
using System;
using System.Windows.Controls;

namespace Melnotro.Views.Common.Controls
{
    /// <summary>
    /// https://stackoverflow.com/questions/10100546/using-a-multi-select-combobox-with-checkbox-items-in-wpf
    /// </summary>
    public sealed class ComboBoxWithCheckBoxes : Melnotro.Controls.Wpf.ComboBox
    {
        bool keepDropDownOpen = false;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            keepDropDownOpen = true;
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // A selection since the last close undoes this close once and clears the flag, so the
            // next close goes through.
            if (keepDropDownOpen)
            {
                keepDropDownOpen = false;
                IsDropDownOpen = true;
            }
            else
            {
                UpdateTextProperty(true);
            }
        }
    }
}
