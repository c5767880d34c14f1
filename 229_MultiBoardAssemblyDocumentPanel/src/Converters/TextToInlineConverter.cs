/*
 * Splits text into runs and styles every case-insensitive match of the search string with
 * HighlightRunStyle. An unset or empty search gives one plain run of the whole text.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;

namespace MultiBoardAssembly.DocumentPanel.Converters;

public class TextToInlineConverter : IMultiValueConverter
{
	public Style HighlightRunStyle { get; set; }
	
	private static readonly object[] DoNothing = { Binding.DoNothing, Binding.DoNothing };

	public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
	{
		var text = (string)value[0];
		var searchValue = value[1] == DependencyProperty.UnsetValue ? string.Empty : (string)value[1];
		var inlines = new ObservableCollection<Inline>();

		if (string.IsNullOrEmpty(searchValue))
		{
			inlines.Add(new Run(text));
			return inlines;
		}

		var indexSearch = 0;
		var indexPrevious = 0;
		var length = searchValue.Length;

		while ((indexSearch = text.IndexOf(searchValue, indexSearch, StringComparison.InvariantCultureIgnoreCase)) >= 0)
		{
			if (indexSearch != indexPrevious)
			{
				inlines.Add(new Run(text.Substring(indexPrevious, indexSearch - indexPrevious)));
			}
			
			// Matches keep the text's own casing. Example: "Board A board" searched with "board"
			// gives a highlighted "Board", a plain " A " and a highlighted "board", with no tail
			// run.
			inlines.Add(new Run(text.Substring(indexSearch, length)) { Style = HighlightRunStyle });
			
			indexSearch += length;
			indexPrevious = indexSearch;
		}
		
		if (indexPrevious != text.Length)
		{
			inlines.Add(new Run(text.Substring(indexPrevious, text.Length - indexPrevious)));
		}
		
		return inlines;
	}

	public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
	{
		return DoNothing;
	}
}
