/*
 * A one-way binding converter that maps a bound value to a result through a settable lookup
 * dictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ActiveBOM.Server.Common;

public class DictionaryConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		// A null value or an absent key yields null; with no Dictionary set, a non-null value
		// throws.
		if (value is null || !Dictionary.TryGetValue(value, out var converted))
			return null;

		return converted;
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		throw new NotSupportedException();
	}

	public Dictionary<object, object> Dictionary { get; set; }
}
