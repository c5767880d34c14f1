using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melnotro.Data.Dimensional.Wpf
{
    /// <summary>
    /// A text box that edits a measured value. It shows Value with the inherited preferences and
    /// reads the typed text back when focus leaves or Enter is pressed: a bare number is in the
    /// value's unit, text with a unit keeps it. Text that does not read as a value of the same
    /// dimension is dropped and the box shows the value again; Escape drops the edit too. Empty
    /// text clears the value.
    /// </summary>
    public class DimValueEditBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(DimValue?), typeof(DimValueEditBox),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

        public DimValue? Value
        {
            get => (DimValue?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        /// <summary>The preferences set on this box or inherited from its window, else the current ones.</summary>
        public IDimPreferences DimPreferences
        {
            get => UIDimPreferences.GetDimPreferences(this) ?? Dimensional.DimPreferences.Current;
            set => UIDimPreferences.SetDimPreferences(this, value);
        }

        /// <summary>Reads the text into Value; false, with the value shown again, when it does not read.</summary>
        public bool Commit()
        {
            var text = this.Text;
            if (string.IsNullOrWhiteSpace(text))
            {
                this.Value = null;
                return true;
            }

            var current = this.Value;
            var parsed = current.HasValue
                ? DimValue.TryParse(text, CultureInfo.CurrentCulture, this.DimPreferences, current.Value.DimUnitId, out var value)
                : DimValue.TryParse(text, out value);
            if (parsed && (!current.HasValue || current.Value.DimUnitId.Dimension == value.DimUnitId.Dimension))
            {
                this.Value = value;
                this.ShowValue();
                return true;
            }

            this.ShowValue();
            return false;
        }

        protected override void OnLostFocus(RoutedEventArgs e)
        {
            this.Commit();
            base.OnLostFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                this.Commit();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                this.ShowValue();
                e.Handled = true;
            }

            base.OnKeyDown(e);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DimValueEditBox)d).ShowValue();
        }

        private void ShowValue()
        {
            this.Text = this.Value?.ToString(CultureInfo.CurrentCulture, this.DimPreferences, false) ?? string.Empty;
        }
    }
}
