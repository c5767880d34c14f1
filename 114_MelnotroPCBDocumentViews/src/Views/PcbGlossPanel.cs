/*
 * Builds the gloss panel in code as a vertical stack of controls. Each control is bound two-way to
 * one property of the view model set as the DataContext, so edits reach the view model and its
 * change notifications come back to the controls.
 */
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using Melnotro.PCB.DocumentViews.Common;
using Melnotro.PCB.DocumentViews.GlossPanel.ViewModels;

namespace Melnotro.PCB.DocumentViews.Views
{
    /// <summary>
    /// The gloss and retrace panel (code only; the first commit held no layout): the gloss options
    /// of its view model, each bound both ways.
    /// </summary>
    public class PcbGlossPanel : PcbPanelBase
    {
        public PcbGlossPanel(PcbGlossPanelViewModel viewModel)
        {
            DataContext = viewModel;
            var options = new StackPanel();
            // The enum combo boxes list every value of the enum, and SelectedItem carries the enum
            // value itself to the bound property.
            options.Children.Add(Bound(new ComboBox { ItemsSource = System.Enum.GetValues(typeof(GlossPanel.Models.GlossEffortType)) }, Selector.SelectedItemProperty, nameof(viewModel.Effort)));
            options.Children.Add(Bound(new ComboBox { ItemsSource = System.Enum.GetValues(typeof(GlossPanel.Models.HuggingStyle)) }, Selector.SelectedItemProperty, nameof(viewModel.HuggingStyle)));
            options.Children.Add(Bound(new CheckBox { Content = "Avoid Polygons" }, CheckBox.IsCheckedProperty, nameof(viewModel.AvoidPolygons)));
            options.Children.Add(Bound(new CheckBox { Content = "Avoid Rooms" }, CheckBox.IsCheckedProperty, nameof(viewModel.AvoidRooms)));
            options.Children.Add(Bound(new CheckBox { Content = "Preserve Path For Retrace" }, CheckBox.IsCheckedProperty, nameof(viewModel.PreservePathForRetrace)));
            // The slider confines the bound value to the range 0 to 100.
            options.Children.Add(Bound(new Slider { Minimum = 0, Maximum = 100 }, Slider.ValueProperty, nameof(viewModel.PadEntryStability)));
            // WPF converts the text to the property's type and, by default, writes it back when
            // the box loses focus. Text that fails to convert leaves the property unchanged.
            options.Children.Add(Bound(new TextBox(), TextBox.TextProperty, nameof(viewModel.MiterRatio)));
            options.Children.Add(Bound(new TextBox(), TextBox.TextProperty, nameof(viewModel.MinArcRatio)));
            // Items are key/value pairs: the Value is shown and the Key is written to Width. A
            // Width with no matching Key shows no selection.
            options.Children.Add(Bound(new ComboBox { ItemsSource = viewModel.AvailableWidthValues, DisplayMemberPath = "Value", SelectedValuePath = "Key" }, Selector.SelectedValueProperty, nameof(viewModel.Width)));
            options.Children.Add(Bound(new ComboBox { ItemsSource = viewModel.AvailableDiffPairGapValues, DisplayMemberPath = "Value", SelectedValuePath = "Key" }, Selector.SelectedValueProperty, nameof(viewModel.DiffPairGap)));
            Content = options;
        }

        /// <summary>
        /// Binds to a path relative to the DataContext and returns the control, so it can go
        /// straight into Children.Add. nameof yields only the member name, for example "Effort".
        /// </summary>
        private static Control Bound(Control control, System.Windows.DependencyProperty property, string path)
        {
            control.SetBinding(property, new Binding(path) { Mode = BindingMode.TwoWay });
            return control;
        }
    }
}
