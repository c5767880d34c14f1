/*
 * Builds the label for a save decision from two bound values: the TSaveDocumentDecision first and
 * a transferred flag second.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using RT_ProjectDialogs;

namespace Melnotro.ProjectDialogs.UI.Converters;

[ValueConversion(typeof(TSaveDocumentDecision), typeof(string))]
public class SaveDocumentDecisionToStringMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var result = string.Empty;
        // Any other number of values, or values of other types, give an empty label.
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

        switch (savingDecision)
        {
            case TSaveDocumentDecision.transferNothing:
                // Only this decision depends on the flag: transferNothing with true gives "Don’t
                // Save", and with false "Do nothing". Decisions not listed stay empty.
                result = isTransferred ? "Don’t Save" : "Do nothing";
                break;
            
            case TSaveDocumentDecision.saveBefore:
                result = "Save";
                break;

            case TSaveDocumentDecision.storeToEDMS:
                result = "Save to Server";
                break;
        }

        return result;
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
