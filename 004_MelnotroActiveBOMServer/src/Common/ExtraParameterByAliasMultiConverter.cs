/*
 * Resolves a PartExtraParameterViewModel for a multi-binding whose first value is a dictionary
 * keyed by alias and whose second value is the alias string. Any missing, extra-short or wrongly
 * typed input yields null instead of an exception, and values past the second are ignored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using System.Windows.Data;

using Melnotro.BOM;
using Melnotro.ActiveBOM.Contracts;
using Melnotro.ActiveBOM.Server.ViewModels;


namespace Melnotro.ActiveBOM.Server.Common
{
    public class ExtraParameterByAliasMultiConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if ((values == null) || (values.Length < 2))
                return null;

            var list = values[0] as IDictionary<string, PartExtraParameterViewModel>;
            var alias = values[1] as String;
            if ((list == null) || (alias == null))
                return null;

            var foundValue = list.TryGetValue(alias, out var value);
            if (!foundValue)
                return null;

            return value;

        }

        /// <summary>
        /// Only one-way bindings are served; any attempt to write back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
