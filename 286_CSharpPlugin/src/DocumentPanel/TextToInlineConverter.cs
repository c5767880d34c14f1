/*
 * A two-value converter: value[0] is the text and value[1] is the filter. It returns an
 * ObservableCollection of Runs that splits the text around case-insensitive, invariant-culture
 * matches of the filter. Matched pieces get HighlightRunStyle.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Markup;

namespace CSharpPlugin.DocumentPanel
{
    /// <summary>
    /// Converts text into a list of inlines where every substring that matches the filter
    /// text is highlighted.
    /// </summary>
    public class TextToInlineConverter : IMultiValueConverter
    {
        /// <summary>
        /// Holds one DoNothing for each of the two bound sources, so nothing is written back.
        /// </summary>
        private static readonly object[] DoNothing = { Binding.DoNothing, Binding.DoNothing };

        /// <summary>
        /// Gets or sets the style that's used for Runs that are used to highlight matching text.
        /// </summary>
        public Style HighlightRunStyle { get; set; }

        public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = (string)value[0];
            // An unset or non-string filter counts as empty, and surrounding spaces are trimmed,
            // so a filter of only spaces highlights nothing.
            string filter = value[1] == DependencyProperty.UnsetValue ? string.Empty : (value[1] as string ?? string.Empty).Trim();

            ObservableCollection<Inline> result = new ObservableCollection<Inline>();

            if (string.IsNullOrEmpty(filter))
            {
                // With no filter the whole text becomes one plain Run.
                result.Add(new Run(text));
            }
            else
            {
                int currentIndex = 0;
                int nextUnmatchedIndex = 0;
                int filterLength = filter.Length;
                // Matches do not overlap, because the search restarts right after each one. Each
                // highlighted Run copies the original text, so its case is kept. Example: text
                // "Board Top" with filter "o" gives "B", highlighted "o", "ard T", highlighted
                // "o", "p".
                while ((currentIndex = text.IndexOf(filter, currentIndex, StringComparison.InvariantCultureIgnoreCase)) >= 0)
                {
                    if (currentIndex != nextUnmatchedIndex)
                    {
                        result.Add(new Run(text.Substring(nextUnmatchedIndex, currentIndex - nextUnmatchedIndex)));
                    }

                    result.Add(new Run(text.Substring(currentIndex, filterLength)) { Style = HighlightRunStyle });
                    currentIndex += filterLength;
                    nextUnmatchedIndex = currentIndex;
                }

                // Adds the text after the last match; nothing is added when a match ends exactly
                // at the end.
                if (nextUnmatchedIndex != text.Length)
                {
                    result.Add(new Run(text.Substring(nextUnmatchedIndex, text.Length - nextUnmatchedIndex)));
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            return DoNothing;
        }
    }
}
