/*
 * Extends the shared ComboBox so that, when PreventSelectedItemSourceUpdateOnItemsSourceChange is
 * true, replacing the items source does not write a selection change back to the sources bound to
 * SelectedItem or SelectedValue. Both bindings are detached before the base class processes the
 * new items and reattached afterwards, so any selection change during the swap happens while no
 * binding is in place.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using ComboBox = Melnotro.Controls.Wpf.ComboBox;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.ComboBoxes
{
    public class ComboBoxEx : ComboBox
    {
        /// <summary>
        /// Defaults to false, in which case OnItemsSourceChanged only defers to the base class.
        /// </summary>
        public static readonly DependencyProperty PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty = DependencyProperty.Register(
            nameof(PreventSelectedItemSourceUpdateOnItemsSourceChange), typeof(bool), typeof(ComboBoxEx), new FrameworkPropertyMetadata(false));

        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            Binding selectedItemBinding = null;
            Binding selectedValueBinding = null;
            if (PreventSelectedItemSourceUpdateOnItemsSourceChange)
            {
                // GetBinding gives null when the property has no plain Binding, and null bindings
                // are skipped when reattaching.
                selectedItemBinding = BindingOperations.GetBinding(this, SelectedItemProperty);
                BindingOperations.ClearBinding(this, SelectedItemProperty);
                selectedValueBinding = BindingOperations.GetBinding(this, SelectedValueProperty);
                BindingOperations.ClearBinding(this, SelectedValueProperty);
            }

            base.OnItemsSourceChanged(oldValue, newValue);

            if (PreventSelectedItemSourceUpdateOnItemsSourceChange)
            {
                if (selectedItemBinding is not null)
                {
                    // Reattaching the same Binding object creates a new expression, which reads
                    // the current source value into the property.
                    BindingOperations.SetBinding(this, SelectedItemProperty, selectedItemBinding);
                }

                if (selectedValueBinding is not null)
                {
                    BindingOperations.SetBinding(this, SelectedValueProperty, selectedValueBinding);
                }
            }
        }

        public bool PreventSelectedItemSourceUpdateOnItemsSourceChange
        {
            get => (bool)GetValue(PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty);
            set => SetValue(PreventSelectedItemSourceUpdateOnItemsSourceChangeProperty, value);
        }
    }
}
