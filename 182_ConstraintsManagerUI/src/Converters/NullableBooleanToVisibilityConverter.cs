/*
 * Maps a nullable boolean to Visible or to a non-visible state. The optional string converter
 * parameter chooses whether the input is negated and whether the non-visible state is Collapsed or
 * Hidden.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ConstraintsManager.UI.Converters;

/// <summary>
/// Converts a nullable boolean value to a visibility;
/// <see langword="null"/> and <see langword="false"/> will result to the unset value
/// </summary>
[ValueConversion(typeof(bool?), typeof(Visibility))]
public sealed class NullableBooleanToVisibilityConverter : IValueConverter
{
    #region Public methods

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        bool parsedToBool = value != null && (bool)value;
        var unsetValue = Visibility.Collapsed;

        string stringParameter = (string)parameter;

        // Parsing ignores case, and an empty or unrecognized parameter keeps the Normal behaviour.
        // For example, "invertedhidden" yields Visible for false and Hidden for true.
        if (!string.IsNullOrEmpty(stringParameter) && Enum.TryParse(stringParameter, ignoreCase: true, out Parameter resultParameter))
        {
            if (resultParameter == Parameter.Inverted || resultParameter == Parameter.InvertedHidden)
            {
                parsedToBool = !parsedToBool;
            }

            if (resultParameter == Parameter.NormalHidden || resultParameter == Parameter.InvertedHidden)
            {
                unsetValue = Visibility.Hidden;
            }
        }

        return parsedToBool ? Visibility.Visible : unsetValue;
    }

    /// <summary>
    /// Only Visible maps back to true; Hidden, Collapsed and null all give false, and any inversion
    /// requested by the parameter is not applied here.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        => Visibility.Visible.Equals(value);

    #endregion

    #region Helper enums

    private enum Parameter
    {
        Normal,
        Inverted,
        NormalHidden,
        InvertedHidden
    }

    #endregion
}
