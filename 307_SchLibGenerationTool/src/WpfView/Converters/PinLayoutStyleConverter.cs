/*
 * Converts a PinLayoutStyles value either to its localized display name or, when the converter
 * parameter is the string "Icon", to an icon resource looked up in the Generic.xaml theme
 * dictionary. The two static tables cover the same six styles, one giving resource text and one
 * giving icon resource keys.
 */
using System;
using System.Windows.Data;
using System.Collections.Generic;
using SchLibGenerationTool.Properties;
using SchLibGenerationTool.Model;
using System.Windows;

namespace SchLibGenerationTool.WpfView.Converters
{
	class PinLayoutStyleConverter : IValueConverter
	{
		static Dictionary<PinLayoutStyles, string> displayNames = new Dictionary<PinLayoutStyles, string>
		{
			{ PinLayoutStyles.Connector, Resources.PinLayoutStyles_Connector },
			{ PinLayoutStyles.ConnectorZigZag, Resources.PinLayoutStyles_ConnectorZigZag },
			{ PinLayoutStyles.DualInLine, Resources.PinLayoutStyles_DualInLine },
			{ PinLayoutStyles.Manual, Resources.PinLayoutStyles_Manual },
			{ PinLayoutStyles.QuadSide, Resources.PinLayoutStyles_QuadSide },
			{ PinLayoutStyles.SingleInLine, Resources.PinLayoutStyles_SingleInLine },
		};

		static Dictionary<PinLayoutStyles, string> iconNames = new Dictionary<PinLayoutStyles, string>
		{
			{ PinLayoutStyles.Connector, "ConnectorIcon" },
			{ PinLayoutStyles.ConnectorZigZag, "ConnectorZigZagIcon" },
			{ PinLayoutStyles.DualInLine, "DualInLineIcon" },
			{ PinLayoutStyles.Manual, "ManualIcon" },
			{ PinLayoutStyles.QuadSide, "QuadSideIcon" },
			{ PinLayoutStyles.SingleInLine, "SingleInLineIcon" },
		};

		/// <summary>
		/// Loaded once for the type from the assembly's relative resource URI and reused by every
		/// conversion.
		/// </summary>
		static ResourceDictionary icons = new ResourceDictionary { Source = new Uri("/SchLibGenerationTool;component/WpfView/Themes/Generic.xaml", UriKind.Relative) };

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			var style = (PinLayoutStyles)value;
			// For example, Manual with parameter "Icon" resolves the key "ManualIcon" in the
			// theme; any other parameter, including null, returns the display text.
			if ((parameter as string) == "Icon")
			{
				return icons[iconNames[style]];
			}
			
			return displayNames[style];
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
