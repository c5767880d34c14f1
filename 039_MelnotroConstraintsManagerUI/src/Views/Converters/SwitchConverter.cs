using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Melnotro.ConstraintsManager.UI.Views.Converters
{
    /// <summary>
    /// Converts value similar to a switch statement.
    /// 
    /// e.g:        string              bool
    ///             ------              ----
    ///             yes                 true
    ///             no                  false
    ///             
    ///             foo                 True   - found match
    ///             bar                 False  - found match
    ///             hello               True   - No match found so use default value
    ///             
    ///             'Hello world'         (unchanged)         - No match and no default so the binding does nothing
    ///             
    /// ...can be implemented using:
    /// 
    /// <SwitchConverter x:Key="yesNo">
    ///     <Case Selector="yes" Value="{StaticResource True}"/>
    ///     <Case Selector="no" Value="{StaticResource False}" />
    ///     <Case Selector="foo" Value="True" />
    ///     <Case Selector="bar" Value="False" />
    ///     <SwitchConverter.DefaultValue>True</SwitchConverter.DefaultValue>
    /// </SwitchConverter>
    /// </summary>
    [ValueConversion(typeof(object), typeof(object))]
    public class SwitchConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// Concrete collection type so XAML can build the cases list.
        /// </summary>
        public class CaseCollection : ObservableCollection<Case>
        {
            public CaseCollection() { }
        }


        /// <summary>
        /// Each instance gets its own collection; a shared default in metadata would be shared by
        /// every converter.
        /// </summary>
        public SwitchConverter()
        {
            Cases = new CaseCollection();
        }


        /// <summary>
        /// Collection of cases
        /// </summary>
        public static readonly DependencyProperty CasesProperty = DependencyProperty.Register("Cases", typeof(ObservableCollection<Case>), typeof(SwitchConverter), new PropertyMetadata(null));

        /// <summary>
        /// Value which should be returned when the match is not found
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(object), typeof(SwitchConverter), new PropertyMetadata(null));

        /// <summary>
        /// Returns the first case whose selector equals the value; when none match and DefaultValue
        /// is null, the binding is left unchanged. A case whose Value is null still counts as a
        /// match and returns null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // find the matching case
            var c = Cases?.FirstOrDefault(r => Equals(r.Selector, value));

            // return the matched value or default value
            return c != null ? c.Value : DefaultValue ?? Binding.DoNothing;
        }

        /// <summary>
        /// One-way only; a two-way binding throws here.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The cast fails if a plain ObservableCollection of cases is assigned through the
        /// dependency property.
        /// </summary>
        public CaseCollection Cases
        {
            get { return (CaseCollection)GetValue(CasesProperty); }
            set { SetValue(CasesProperty, value); }
        }

        public object DefaultValue
        {
            get { return GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

    }
}
