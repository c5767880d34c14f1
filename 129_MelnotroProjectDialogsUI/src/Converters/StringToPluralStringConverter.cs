/*
 * Turns any bound value into its string form and passes it to ConfirmSaveHelper.GetPluralString
 * for the plural wording.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(string), typeof(string))]
public class StringToPluralStringConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null values, and values whose ToString returns null, become an empty string before the
        // helper is called.
        var result = value != null ? value.ToString() : null;
        result ??= string.Empty;

        return ConfirmSaveHelper.GetPluralString(result);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
