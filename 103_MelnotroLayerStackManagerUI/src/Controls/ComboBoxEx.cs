/*
 * Extends the WPF combo box so that, when the opt-in flag is set, replacing the items source does
 * not write a selection reset back to the bound source. The override detaches the SelectedItem and
 * SelectedValue bindings, lets the base class process the new items, and then reattaches each
 * binding that existed.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace Melnotro.LayerStackManager.UI.Controls;

public class ComboBoxEx : Melnotro.Controls.Wpf.ComboBox
{
    /// <summary>
    /// Off by default, so the control behaves like its base class unless this is set to true.
    /// </summary>
    public static readonly DependencyProperty PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty
        = DependencyProperty.Register("PreventSelectedItemSourceUpdateOnItemsSourceChange",
            typeof(bool), typeof(ComboBoxEx), new FrameworkPropertyMetadata(default(bool)));

    /// <summary>Gets or sets a value indicating whether to prevent selected item source update when items source changed.</summary>
    public bool PreventSelectedItemSourceUpdateOnItemsSourceChange
    {
        get => (bool)GetValue(PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty);
        set => SetValue(PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty, value);
    }

    protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
        Binding selectedItemBinding = null, selectedValueBinding = null;

        // Remove and save selection bindings
        if (PreventSelectedItemSourceUpdateOnItemsSourceChange)
        {
            selectedItemBinding = BindingOperations.GetBinding(this, SelectedItemProperty);
            BindingOperations.ClearBinding(this, SelectedItemProperty);

            selectedValueBinding = BindingOperations.GetBinding(this, SelectedValueProperty);
            BindingOperations.ClearBinding(this, SelectedValueProperty);
        }

        // Runs while the selection bindings are cleared, so selection changes made here stay in
        // the control and never reach the source.
        base.OnItemsSourceChanged(oldValue, newValue);

        // Set back old bindings
        if (PreventSelectedItemSourceUpdateOnItemsSourceChange)
        {
            // GetBinding returns null when no Binding was present, so only bindings that were
            // actually removed are set again.
            if (selectedItemBinding is not null)
                BindingOperations.SetBinding(this, SelectedItemProperty, selectedItemBinding);

            if (selectedValueBinding is not null)
                BindingOperations.SetBinding(this, SelectedValueProperty, selectedValueBinding);
        }
    }
}
