/*
 * Value converter that reorders a command list so that every command in the Place group comes
 * last. This happens only when IsPlaceActionsLast is set; otherwise, or for any other input type,
 * the value is returned unchanged.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using Melnotro.Controls.Wpf;
using Melnotro.Edp.Search.Common.View.PartRequest.ViewModels.CommonTemplates;
using Melnotro.Edp.Search.Common.Interfaces.PartRequest;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters;

public class SortAdditionalActionsConverter : IValueConverter
{
    public bool IsPlaceActionsLast { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not ObservableCollectionEx<IPartRequestCommand> cmdList)
            return value;

        // cmdList is non-null after the pattern match, and an empty list is returned as is.
        if (IsPlaceActionsLast && cmdList != null && cmdList.Count > 0)
        {
            // The changes go to a new collection built from cmdList, not to cmdList itself.
            var resultList = new ObservableCollectionEx<IPartRequestCommand>(cmdList);

            //Move Place actions to the last place
            var placeActions = resultList.Where(x => x.CommandGroup == "Place").ToArray();

            foreach (var placeAction in placeActions)
                resultList.Remove(placeAction);

            // Relative order is kept within both parts: A, Place1, B, Place2 becomes A, B, Place1,
            // Place2.
            resultList.AddRange(placeActions);


            return resultList;
        }


        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return DependencyProperty.UnsetValue;
    }
}
