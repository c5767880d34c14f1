/*
 * Looks up a connection type's enum name as a key in Mapping and returns the matching resource. It
 * returns UnsetValue when there is no match, so the binding falls back.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using RT_SystemDesign.ECO;

namespace MultiBoardAssembly.DocumentPanel.Converters;

public class ConnectionTypeToImageSourceConverter : IValueConverter
{
	public ResourceDictionary Mapping { get; set; }

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (value is TSdConnectionType type)
		{
			var key = Enum.GetName(value.GetType(), type);

			if (Mapping.Contains(key))
			{
				return Mapping[key];
			}
		}

		return DependencyProperty.UnsetValue;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return Binding.DoNothing;
	}
}
