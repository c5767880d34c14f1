/*
 * Maps a DevExpress row SelectionState to a bool for one-way bindings: Selected, Focused and
 * FocusedAndSelected give true, and every other state gives false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using DevExpress.Xpf.Grid;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Converters;

public class SelectionStateToSelectedConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		// A null value or a value that is not a SelectionState makes this cast throw.
		SelectionState selectionState = (SelectionState)value;
		switch (selectionState)
		{
			case SelectionState.Selected:
			case SelectionState.Focused:
			case SelectionState.FocusedAndSelected:
				return true;

			default:
				return false;
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return Binding.DoNothing;
	}
}
