/*
 * Produces a menu's item list by merging a fixed set of predefined items with one generated
 * MenuItem per scope in the bound collection. The predefined items are copied up to an anchor
 * MenuItem named Part_Template. The scope items take the anchor's place, and each one reuses the
 * anchor's Command binding with its own scope as the CommandParameter. Without an anchor, the
 * scopes are ignored and all predefined items are returned in a new collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.UI.Converters;

public class ScopeListToMenuItemConverter : DependencyObject, IValueConverter
{
    public ScopeListToMenuItemConverter()
    {
        // Gives each instance its own collection, because the metadata default is a single
        // instance shared by every converter.
        SetValue(PredefinedItemsProperty, new ObservableCollection<object>());
    }

    #region Dependency Properties
    public static readonly DependencyProperty PredefinedItemsProperty =
        DependencyProperty.Register(
            nameof(PredefinedItems),
            typeof(ObservableCollection<object>),
            typeof(ScopeListToMenuItemConverter),
            new PropertyMetadata(new ObservableCollection<object>())
        );

    public ObservableCollection<object> PredefinedItems
    {
        get => (ObservableCollection<object>)GetValue(PredefinedItemsProperty);
        set => SetValue(PredefinedItemsProperty, value);
    }

    #endregion

    #region IValueConverter implementation

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        ObservableCollection<object> result = new();

        int insertPos = 0;
        MenuItem? anchorMenuItem = null;

        // Add the predefined items until the anchor point
        if (this.PredefinedItems.Count > 0)
        {
            // Items after the anchor are not copied, and the anchor itself is dropped. When the
            // loop breaks, insertPos equals result.Count, so the scopes land at the end of the
            // copied items.
            insertPos = this.PredefinedItems.Count - 1;

            for (var i = 0; i < this.PredefinedItems.Count; i++)
            {
                object item = this.PredefinedItems[i];

                if (item is MenuItem menu && string.Equals(menu.Name, "Part_Template"))
                {
                    insertPos = i;
                    anchorMenuItem = menu;

                    break;
                }

                result.Add(item);
            }
        }

        // Add the avaialble local scopes
        if (value is IEnumerable<IScopeData> localCollection && anchorMenuItem is not null)
        {
            // Inserting the reversed list at a fixed index restores the original order: predefined
            // [A, B, Part_Template] with scopes [s1, s2] gives [A, B, s1, s2].
            foreach (IScopeData scopeInfo in localCollection.Reverse().ToList())
            {
                // The leading underscore makes the first character of the scope name the item's
                // access key.
                MenuItem scopeSpecificMenuItem = new()
                {
                    Header = "_" + scopeInfo.Name,
                    CommandParameter = scopeInfo
                };

                Binding? menuItemBinding = BindingOperations.GetBinding(anchorMenuItem, MenuItem.CommandProperty);

                if (menuItemBinding is not null)
                {
                    BindingOperations.SetBinding(scopeSpecificMenuItem, MenuItem.CommandProperty, menuItemBinding);
                }

                result.Insert(insertPos, scopeSpecificMenuItem);
            }
        }

        return result;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return DependencyProperty.UnsetValue;
    }

    #endregion
}
