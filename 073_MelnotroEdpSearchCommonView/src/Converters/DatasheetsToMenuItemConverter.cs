/*
 * Turns a bound collection of datasheets into WPF menu items, one per element, each wired to the
 * same command with the datasheet's address as its parameter and its content type in Tag. Elements
 * may be DatasheetItemViewModel instances or plain address strings. The file name, taken from the
 * last path segment of the address, decides the content type through ContentTypeConverter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Melnotro.Edp.Search.Common.View.ViewModels.Details;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    public class DatasheetsToMenuItemConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply two values, the datasheet collection first and the command
            // second; an unset value in either slot is treated as null, and a missing collection
            // produces no menu at all.
            var datasheets = values[0] == DependencyProperty.UnsetValue ? null : (IEnumerable)values[0];
            var command = values[1] == DependencyProperty.UnsetValue ? null : (ICommand)values[1];
            if (datasheets == null)
                return null;
            var result = new List<MenuItem>();
            foreach (var datasheet in datasheets)
            {
                string uri;
                string fileName;
                string displayName;
                switch (datasheet)
                {
                    case DatasheetItemViewModel vm:
                        uri = vm.Uri?.AbsoluteUri;
                        fileName = vm.Uri?.Segments.Last();
                        displayName = vm.DisplayName;
                        break;
                    case string s:
                        uri = s;
                        // A string that isn't an absolute URI still becomes the command parameter,
                        // but it gets an empty file name, so its header is empty and its Tag is
                        // Default.
                        fileName = Uri.TryCreate(s, UriKind.Absolute, out var createdUri)
                            ? createdUri.Segments.Last() : string.Empty;
                        displayName = fileName;
                        break;
                    default:
                        // Any other element type stops the whole conversion with an exception.
                        throw new ArgumentOutOfRangeException();
                }
                
                result.Add(new MenuItem()
                {
                    Header = displayName,
                    Command = command,
                    CommandParameter = uri,
                    Tag = ContentTypeConverter.GetReferenceContentType(fileName)
                });
            }
            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return new object[] {DependencyProperty.UnsetValue};
        }
    }
}
