/*
 * A binding converter that throws NotImplementedException in both directions.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ActiveBOM.Server.Common;

public class DebugConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		throw new NotImplementedException();
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		throw new NotImplementedException();
	}
}
