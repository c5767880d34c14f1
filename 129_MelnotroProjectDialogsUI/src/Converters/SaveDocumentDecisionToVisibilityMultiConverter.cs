/*
 * Takes the same two values as the label converter, decision then transferred flag. It collapses
 * the element only for transferNothing with the flag false, the case labelled "Do nothing"; every
 * other input, malformed ones included, stays visible.
 */
using System;
using System.Windows;
using System.Globalization;
using System.Windows.Data;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(TSaveDocumentDecision), typeof(string))]
public class SaveDocumentDecisionToVisibilityMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Starting from Visible means unexpected values leave the element shown.
        var result = Visibility.Visible;
        if (values.Length != 2)
        {
            return result;
        }

        if (values[0] is not TSaveDocumentDecision savingDecision)
        {
            return result;
        }

        if (values[1] is not bool isTransferred)
        {
            return result;
        }

        if (savingDecision == TSaveDocumentDecision.transferNothing &&
            !isTransferred)
        {
            result = Visibility.Collapsed;
        }

        return result;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
