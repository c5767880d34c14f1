/*
 * Builds localized context-menu headers for the all-rules commands. The bound value supplies the
 * current type name, and the converter parameter, an AllRulesAdvancedCommandType, picks the
 * resource format string that the name is placed into.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ConstraintsManager.UI.Converters;

public class ContextMenuAllRulesHeaderConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Extract the CurrentTypeName from the input
        string currentTypeName = value as string;

        // Return a default value if no CommandParameter is provided
        if (parameter == null)
        {
            return currentTypeName;
        }

        // Map the command type to a formatted header
        switch ((AllRulesAdvancedCommandType)parameter)
        {
            case AllRulesAdvancedCommandType.Enable:
                return string.Format(Properties.Resources.ViewModel_AllRules_EnableAdvanced, currentTypeName);
            case AllRulesAdvancedCommandType.Disable:
                return string.Format(Properties.Resources.ViewModel_AllRules_DisableAdvanced, currentTypeName);
            case AllRulesAdvancedCommandType.Remove:
                return string.Format(Properties.Resources.ViewModel_AllRules_RemoveAdvanced, currentTypeName);
            case AllRulesAdvancedCommandType.Export:
                return string.Format(Properties.Resources.ViewModel_AllRules_ExportTypeRules, currentTypeName);
            case AllRulesAdvancedCommandType.Import:
                // The Import header does not depend on the type name, so no formatting is applied.
                return Properties.Resources.ViewModel_AllRules_ImportRules;
            default:
                return currentTypeName;

        }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The converter is one-way: returning UnsetValue tells WPF that no source value is
        // produced.
        return DependencyProperty.UnsetValue;
    }
}
