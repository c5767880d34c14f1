/*
 * XAML switch whose Case entries are written as content. Convert returns the Value of the first
 * Case whose Selector equals the input. Otherwise it returns DefaultValue or, when that is null,
 * Binding.DoNothing, so the target keeps its current value. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Collections.ObjectModel;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(object), typeof(object))]
[ContentProperty("Cases")]
public class SwitchConverter : DependencyObject, IValueConverter
{
    public SwitchConverter()
    {
        // Each instance gets its own collection here rather than a default stored in metadata,
        // which every converter would share.
        Cases = new CaseCollection();
    }

    public object Convert(object value, Type type, object parameter, CultureInfo culture)
    {
        // Selector.Equals is called with the input, so a match depends on the Selector's type; for
        // example, the string "1" does not match the integer 1.
        var match = Cases?.FirstOrDefault(r => r.Selector.Equals(value));

        var result = match != null ? match.Value : DefaultValue ?? Binding.DoNothing;
        return result;
    }

    public object ConvertBack(object value, Type type, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

    public static readonly DependencyProperty CasesProperty =
        DependencyProperty.Register
        (
            "Cases",
            typeof(ObservableCollection<Case>),
            typeof(SwitchConverter)
        );

    public CaseCollection Cases
    {
        get { return (CaseCollection)GetValue(CasesProperty); }
        set { SetValue(CasesProperty, value); }
    }

    public static readonly DependencyProperty DefaultValueProperty =
        DependencyProperty.Register
        (
            "DefaultValue",
            typeof(object),
            typeof(SwitchConverter)
        );

    public object DefaultValue
    {
        get { return GetValue(DefaultValueProperty); }
        set { SetValue(DefaultValueProperty, value); }
    }

    public class CaseCollection : ObservableCollection<Case>
    {
    }
}
