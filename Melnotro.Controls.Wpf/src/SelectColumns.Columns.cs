/*
 * Builds and runs the column chooser over any column objects, reaching their Header and Visible
 * properties only by name, through data binding and TypeDescriptor. Every column's visibility is
 * captured before the dialog shows. The check boxes then edit the columns directly, and the
 * captured values are written back on Reset or when the dialog is not accepted.
 */
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Melnotro.Controls.Wpf.Dialogs;

namespace Melnotro.Controls.Wpf
{
    public static partial class SelectColumns
    {
        private const string HeaderPropertyName = "Header";
        private const string VisiblePropertyName = "Visible";

        /// <summary>
        /// The chooser over grid column models that carry a <c>Header</c> and a <c>Visible</c> property:
        /// one check box per column, bound to its <c>Visible</c>. With <paramref name="resetButtonVisibility"/>
        /// a Reset button puts every column back to the visibility it had when the dialog opened.
        /// Cancelling does the same and closes the dialog.
        /// </summary>
        public static bool ShowDialog(IList columns, bool resetButtonVisibility = false)
        {
            // The list is copied once, so that items and saved stay aligned index by index; the
            // list box shows this copy, not the caller's list.
            var items = columns.Cast<object>().ToList();
            var saved = items.Select(GetVisible).ToList();
            void Restore()
            {
                for (int i = 0; i < items.Count; i++)
                    SetVisible(items[i], saved[i]);
            }

            // The two-way binding writes each click straight into the column model, so changes
            // take effect while the dialog is open and can only be undone through Restore.
            var check = new FrameworkElementFactory(typeof(System.Windows.Controls.CheckBox));
            check.SetBinding(ContentControl.ContentProperty, new Binding(HeaderPropertyName));
            check.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding(VisiblePropertyName) { Mode = BindingMode.TwoWay });
            var list = new System.Windows.Controls.ListBox
            {
                ItemsSource = items,
                ItemTemplate = new DataTemplate { VisualTree = check },
                Margin = new Thickness(8),
            };

            FrameworkElement footer = null;
            if (resetButtonVisibility)
            {
                var reset = new System.Windows.Controls.Button { Content = "Reset", MinWidth = 60, HorizontalAlignment = HorizontalAlignment.Left };
                reset.Click += (s, e) => Restore();
                footer = reset;
            }

            var accepted = DialogContentPresenter.Show(list, "Select Columns", width: 320, height: 420,
                footer: footer, isOkButtonDefault: true);
            if (!accepted)
                Restore();
            return accepted;
        }

        private static bool GetVisible(object column)
        {
            // A missing property or a non-bool value reads as false, so such a column is saved as
            // hidden.
            return TypeDescriptor.GetProperties(column)[VisiblePropertyName]?.GetValue(column) as bool? ?? false;
        }

        private static void SetVisible(object column, bool visible)
        {
            var property = TypeDescriptor.GetProperties(column)[VisiblePropertyName];
            // Missing and read-only properties are skipped, and the setter runs only when the
            // value differs, so Restore does not write to columns the user never touched.
            if (property != null && !property.IsReadOnly && GetVisible(column) != visible)
                property.SetValue(column, visible);
        }
    }
}
