namespace Melnotro.Controls.Wpf
{
    /// <summary>The views' combo box: a WPF ComboBox whose derived boxes can refresh its text.</summary>
    public class ComboBox : System.Windows.Controls.ComboBox
    {
        /// <summary>
        /// Sets Text from the selected item (its DisplayMemberPath value, else the item itself);
        /// an editable box keeps typed text unless <paramref name="force"/> is set.
        /// </summary>
        protected void UpdateTextProperty(bool force)
        {
            if (IsEditable && !force)
                return;
            var item = SelectedItem;
            var value = item == null || string.IsNullOrEmpty(DisplayMemberPath)
                ? item
                : item.GetType().GetProperty(DisplayMemberPath)?.GetValue(item);
            SetCurrentValue(TextProperty, value?.ToString() ?? string.Empty);
        }
    }
}
