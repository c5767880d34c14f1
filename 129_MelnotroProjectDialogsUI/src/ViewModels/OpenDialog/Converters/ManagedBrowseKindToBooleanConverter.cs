/*
 * WPF two-way converter between ManagedBrowseKind and bool. Folders maps to true and any other
 * kind to false; back, true gives Folders and false gives Designs. A value of the wrong type,
 * including null, throws ArgumentException.
 */
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Converters
{
    class ManagedBrowseKindToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ManagedBrowseKind browseKind;
            if (value is ManagedBrowseKind)
            {
                browseKind = (ManagedBrowseKind)value;
            }
            else
            {
                throw new ArgumentException("Value must be of ManagedBrowseKind type");
            }

            // Every kind other than Folders becomes false, so a round trip from any such kind
            // returns Designs.
            return browseKind == ManagedBrowseKind.Folders;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool showFolders;
            if (value is bool)
            {
                showFolders = (bool)value;
            }
            else
            {
                throw new ArgumentException("Value must be of Boolean type");
            }

            return showFolders ? ManagedBrowseKind.Folders : ManagedBrowseKind.Designs;
        }
    }
}
