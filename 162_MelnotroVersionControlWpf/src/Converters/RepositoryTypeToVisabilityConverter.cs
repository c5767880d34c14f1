/*
 * Turns a provider type into a Visibility value, either by matching a type given as the converter
 * parameter or by hiding a fixed set of provider types.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;


namespace Melnotro.VersionControl.Wpf.Converters
{
	[ValueConversion(typeof(RT_VcsInterfaces.TProviderType), typeof(Visibility))]
	public class RepositoryTypeToVisabilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// The value is cast directly, so the binding must supply a TProviderType.
			RT_VcsInterfaces.TProviderType def = (RT_VcsInterfaces.TProviderType)value;
			// When a parameter is given, only an exact match is Visible; every other type is
			// Collapsed.
			if (parameter != null)
			{
				RT_VcsInterfaces.TProviderType paramType = (RT_VcsInterfaces.TProviderType)parameter;
				return def == paramType ? Visibility.Visible : Visibility.Collapsed;
			}

			// Without a parameter, these three provider types are Collapsed and every other type
			// is Visible.
			return def == RT_VcsInterfaces.TProviderType.LIB_OCTOPART_UI ||
			def == RT_VcsInterfaces.TProviderType.PROVIDER_FILESARCHIVE ||
			def == RT_VcsInterfaces.TProviderType.PROVIDER_ALTIA ? Visibility.Collapsed : Visibility.Visible;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	
	}
	}
