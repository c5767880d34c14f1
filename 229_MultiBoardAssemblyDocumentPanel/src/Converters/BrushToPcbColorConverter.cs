/*
 * Converts between packed uint PCB colours and SolidColorBrush, with alpha always 255. Both
 * directions fill two static caches shared by every instance, so each colour maps to one brush.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace MultiBoardAssembly.DocumentPanel.Converters;

public class BrushToPcbColorConverter : IValueConverter
{
	private static Dictionary<uint, SolidColorBrush> brushes = new();
	private static Dictionary<Color, uint> pcbColors = new();

	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		var color = (uint)value;
		
		if (brushes.ContainsKey(color))
		{
			return brushes[color];	
		}

		// BitConverter follows machine byte order. On little-endian, 0x00FF8040 gives bytes 40,
		// 80, FF, so R=0x40, G=0x80 and B=0xFF.
		var bytes = BitConverter.GetBytes(color);

		var wpfColor = Color.FromArgb(255, bytes[0], bytes[1], bytes[2]);
		var brush = new SolidColorBrush(wpfColor);

		brushes[color] = brush;
		pcbColors[wpfColor] = color;

		return brush;
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		var brush = (SolidColorBrush)value;
		var wpfColor = brush.Color;

		if (pcbColors.ContainsKey(wpfColor))
		{
			return pcbColors[wpfColor];
		}
		
		// The inverse packing leaves the top byte 0.
		var color = BitConverter.ToUInt32(
			new byte[] { wpfColor.R, wpfColor.G, wpfColor.B, 0 },
			0);

		brushes[color] = brush;
		pcbColors[wpfColor] = color;

		return color;
	}
}
