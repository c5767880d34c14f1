/*
 * Base for the expandable lifecycle panels. It adds three bindable flags that every derived panel
 * shares, plus a visual-tree search that subclasses use on collapse and expand to reach the panels
 * or controls nested inside them. The flags have no change callbacks here, so they only take
 * effect through styles, templates or code that reads them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Plugins.RevisionAspects.BaseDetails.Wpf.ItemLifeCycle.Controls;

public abstract class BasePanel : Expander
{
    public static readonly DependencyProperty IsLatestInGroupProperty =
        DependencyProperty.Register(
            nameof(IsLatestInGroup),
            typeof(bool),
            typeof(BasePanel),
            new PropertyMetadata(false));

    public static readonly DependencyProperty ButtonVisibleProperty =
        DependencyProperty.Register(
            nameof(ButtonVisible),
            typeof(bool),
            typeof(BasePanel),
            new PropertyMetadata(true));

    public static readonly DependencyProperty ParentCollapsedProperty =
        DependencyProperty.Register(
            nameof(ParentCollapsed),
            typeof(bool),
            typeof(BasePanel),
            new PropertyMetadata(false));

    public bool IsLatestInGroup
    {
        get => (bool)GetValue(IsLatestInGroupProperty);
        set => SetValue(IsLatestInGroupProperty, value);
    }

    public bool ButtonVisible
    {
        get => (bool)GetValue(ButtonVisibleProperty);
        set => SetValue(ButtonVisibleProperty, value);
    }

    public bool ParentCollapsed
    {
        get => (bool)GetValue(ParentCollapsedProperty);
        set => SetValue(ParentCollapsedProperty, value);
    }

    /// <summary>
    /// Walks the visual tree below child depth-first, in child order, and returns the first T found
    /// on each branch. It does not look inside a match: with panel A holding panel B, searching
    /// from the root yields only A. The start element itself is never included, and a leaf yields
    /// an empty list.
    /// </summary>
    protected List<T> FindElements<T>(DependencyObject child)
        where T : DependencyObject
    {
        var items = new List<T>();

        for (var i = 0; i < VisualTreeHelper.GetChildrenCount(child); i++)
        {
            var current = VisualTreeHelper.GetChild(child, i);
            if (current is T asT)
            {
                items.Add(asT);
            }
            else
            {
                items.AddRange(FindElements<T>(current));
            }
        }
        return items;
    }
}
