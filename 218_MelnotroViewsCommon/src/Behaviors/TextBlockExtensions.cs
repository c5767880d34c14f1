/*
 * Lets a binding supply a sequence of Inline objects to a TextBlock through an attached property.
 * Each new value replaces the block's current inlines wholesale, and targets that are not a
 * TextBlock are ignored.
 */
using Melnotro.Controls.Wpf;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace Melnotro.Views.Common.Behaviors;

public static class TextBlockExtensions
{
    public static readonly DependencyProperty BindableInlinesProperty =
        DependencyProperty.RegisterAttached(
            "BindableInlines",
            typeof(IEnumerable<Inline>),
            typeof(TextBlockExtensions),
            new PropertyMetadata(null, OnBindableInlinesChanged));

    public static IEnumerable<Inline> GetBindableInlines(DependencyObject obj)
    {
        return (IEnumerable<Inline>)obj.GetValue(BindableInlinesProperty);
    }

    public static void SetBindableInlines(DependencyObject obj, IEnumerable<Inline> value)
    {
        obj.SetValue(BindableInlinesProperty, value);
    }

    private static void OnBindableInlinesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBlock textBlock) return; // тут нужен Melnotro-овский

        // The old inlines are cleared before the type check, so a null or non-enumerable value
        // leaves the TextBlock empty instead of keeping the old text.
        textBlock.Inlines.Clear();
        if (e.NewValue is IEnumerable newInlines)
        {
            textBlock.Inlines.AddRange(newInlines);
        }

    }
}
