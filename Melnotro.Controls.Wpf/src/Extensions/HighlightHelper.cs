using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Extensions
{
    /// <summary>
    /// Highlights the text blocks under an element whose text holds a searched keyword (case is
    /// ignored): their background takes the highlight brush. Highlights that an earlier search set
    /// are taken back first, so each block regains its own background.
    /// </summary>
    public static class HighlightHelper
    {
        private static readonly Brush HighlightBrush = Brushes.Yellow;

        private static readonly DependencyProperty OriginalBackgroundProperty =
            DependencyProperty.RegisterAttached("OriginalBackground", typeof(Brush), typeof(HighlightHelper));

        private static readonly DependencyProperty HighlightedElementsProperty =
            DependencyProperty.RegisterAttached("HighlightedElements", typeof(IEnumerable<FrameworkElement>), typeof(HighlightHelper));

        /// <summary>
        /// Highlights the item texts of <paramref name="itemsControl"/> that hold <paramref name="text"/>,
        /// after taking back <paramref name="highlighted"/>; returns what is highlighted now.
        /// </summary>
        public static IEnumerable<FrameworkElement> HighlightKeywords(ItemsControl itemsControl, string text, IEnumerable<FrameworkElement> highlighted)
        {
            Clear(highlighted);
            return Highlight(itemsControl, string.IsNullOrEmpty(text) ? Array.Empty<string>() : new[] { text });
        }

        /// <summary>
        /// Highlights the texts under <paramref name="element"/> that hold any of the comma-separated
        /// keywords (an options page's search), after taking back what the last call highlighted there.
        /// </summary>
        /// <summary>Highlights the keywords in an element shown on a page; an element that is no framework element shows none.</summary>
        public static void HighlightKeywords(this UIElement element, string commaList)
        {
            if (element is FrameworkElement frameworkElement)
                frameworkElement.HighlightKeywords(commaList);
        }

        public static void HighlightKeywords(this FrameworkElement element, string commaList)
        {
            if (element == null)
                return;
            Clear((IEnumerable<FrameworkElement>)element.GetValue(HighlightedElementsProperty));
            var keywords = (commaList ?? string.Empty).Split(',').Select(k => k.Trim()).Where(k => k.Length > 0).ToArray();
            element.SetValue(HighlightedElementsProperty, Highlight(element, keywords));
        }

        private static IEnumerable<FrameworkElement> Highlight(DependencyObject root, string[] keywords)
        {
            if (keywords.Length == 0)
                return Array.Empty<FrameworkElement>();

            var found = Descendants(root).OfType<TextBlock>()
                .Where(block => keywords.Any(k => (block.Text ?? string.Empty).IndexOf(k, StringComparison.OrdinalIgnoreCase) >= 0))
                .ToList();
            foreach (var block in found)
            {
                block.SetValue(OriginalBackgroundProperty, block.Background);
                block.Background = HighlightBrush;
            }
            return found;
        }

        private static void Clear(IEnumerable<FrameworkElement> highlighted)
        {
            foreach (var block in (highlighted ?? Enumerable.Empty<FrameworkElement>()).OfType<TextBlock>())
            {
                block.Background = (Brush)block.GetValue(OriginalBackgroundProperty);
                block.ClearValue(OriginalBackgroundProperty);
            }
        }

        private static IEnumerable<DependencyObject> Descendants(DependencyObject root)
        {
            var count = root is Visual ? VisualTreeHelper.GetChildrenCount(root) : 0;
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }
    }
}
