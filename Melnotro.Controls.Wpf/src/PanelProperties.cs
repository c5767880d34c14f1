using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// The properties panel: content with a title, an object count and a search box that the host
    /// view can each turn off. Its static members are the panel search over a visual tree: which
    /// elements are searched, which branches are walked, and the marking of matches. A match is
    /// marked by the highlight background; clearing puts the element's own background back.
    /// </summary>
    public class PanelProperties : ContentControl
    {
        public static readonly DependencyProperty IsObjectCountShownProperty = DependencyProperty.Register(
            nameof(IsObjectCountShown), typeof(bool), typeof(PanelProperties), new PropertyMetadata(true));

        public static readonly DependencyProperty IsTitleShownProperty = DependencyProperty.Register(
            nameof(IsTitleShown), typeof(bool), typeof(PanelProperties), new PropertyMetadata(true));

        public static readonly DependencyProperty MultiDocumentSelectionModeProperty = DependencyProperty.Register(
            nameof(MultiDocumentSelectionMode), typeof(bool), typeof(PanelProperties), new PropertyMetadata(true));

        public static readonly DependencyProperty IsPanelSearchVisibleProperty = DependencyProperty.Register(
            nameof(IsPanelSearchVisible), typeof(bool), typeof(PanelProperties), new PropertyMetadata(true));

        public static readonly DependencyProperty UsePanelSearchProperty = DependencyProperty.Register(
            nameof(UsePanelSearch), typeof(bool), typeof(PanelProperties), new PropertyMetadata(true));

        public static readonly DependencyProperty ContentBorderBrushProperty = DependencyProperty.Register(
            nameof(ContentBorderBrush), typeof(Brush), typeof(PanelProperties), new PropertyMetadata(null));

        public static readonly DependencyProperty ContentBorderThicknessProperty = DependencyProperty.Register(
            nameof(ContentBorderThickness), typeof(Thickness), typeof(PanelProperties), new PropertyMetadata(new Thickness(1)));

        public bool IsObjectCountShown { get => (bool)GetValue(IsObjectCountShownProperty); set => SetValue(IsObjectCountShownProperty, value); }

        public bool IsTitleShown { get => (bool)GetValue(IsTitleShownProperty); set => SetValue(IsTitleShownProperty, value); }

        /// <summary>Whether the panel follows the selection of several documents at once.</summary>
        public bool MultiDocumentSelectionMode { get => (bool)GetValue(MultiDocumentSelectionModeProperty); set => SetValue(MultiDocumentSelectionModeProperty, value); }

        public bool IsPanelSearchVisible { get => (bool)GetValue(IsPanelSearchVisibleProperty); set => SetValue(IsPanelSearchVisibleProperty, value); }

        /// <summary>Whether the panel's search filters the content.</summary>
        public bool UsePanelSearch { get => (bool)GetValue(UsePanelSearchProperty); set => SetValue(UsePanelSearchProperty, value); }

        public Brush ContentBorderBrush { get => (Brush)GetValue(ContentBorderBrushProperty); set => SetValue(ContentBorderBrushProperty, value); }

        public Thickness ContentBorderThickness { get => (Thickness)GetValue(ContentBorderThicknessProperty); set => SetValue(ContentBorderThicknessProperty, value); }

        private static readonly DependencyProperty SavedBackgroundProperty = DependencyProperty.RegisterAttached(
            "SavedBackground", typeof(object), typeof(PanelProperties), new PropertyMetadata(null));

        private static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.RegisterAttached(
            "IsHighlighted", typeof(bool), typeof(PanelProperties), new PropertyMetadata(false));

        /// <summary>An element is searched when it shows text: a text block that is not collapsed.</summary>
        public static readonly Func<FrameworkElement, bool> ElementSearchable =
            element => element is System.Windows.Controls.TextBlock && element.Visibility != Visibility.Collapsed;

        /// <summary>The search walks below every element except collapsed ones, whose content is not shown.</summary>
        public static readonly Func<DependencyObject, bool> AcceptElementChildrenWhileTraversingVisualTree =
            element => !(element is UIElement uiElement) || uiElement.Visibility != Visibility.Collapsed;

        /// <summary>Removes the marks that <see cref="FilterWithHighlight"/> set.</summary>
        public static void ClearHighlighting(IEnumerable<FrameworkElement> elements)
        {
            foreach (var element in elements)
            {
                if (!(bool)element.GetValue(IsHighlightedProperty))
                    continue;
                // The element's own (local) background goes back; one it never had is cleared again.
                var saved = element.GetValue(SavedBackgroundProperty);
                if (element is System.Windows.Controls.TextBlock textBlock)
                {
                    if (saved is Brush brush)
                        textBlock.Background = brush;
                    else
                        textBlock.ClearValue(System.Windows.Controls.TextBlock.BackgroundProperty);
                }
                element.ClearValue(SavedBackgroundProperty);
                element.ClearValue(IsHighlightedProperty);
            }
        }

        /// <summary>
        /// The elements whose text contains <paramref name="searchText"/> (ignoring case), each
        /// marked; an empty search text matches nothing.
        /// </summary>
        public static List<FrameworkElement> FilterWithHighlight(IEnumerable<FrameworkElement> elements, string searchText)
        {
            if (string.IsNullOrEmpty(searchText))
                return new List<FrameworkElement>();
            var matches = elements.Where(e => GetText(e)?.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            foreach (var element in matches)
            {
                if ((bool)element.GetValue(IsHighlightedProperty))
                    continue;
                if (!(element is System.Windows.Controls.TextBlock textBlock))
                    continue;
                element.SetValue(SavedBackgroundProperty, textBlock.ReadLocalValue(System.Windows.Controls.TextBlock.BackgroundProperty) as Brush);
                element.SetValue(IsHighlightedProperty, true);
                textBlock.Background = SystemColors.HighlightBrush;
            }
            return matches;
        }

        private static string GetText(FrameworkElement element) =>
            (element as System.Windows.Controls.TextBlock)?.Text;
    }

    /// <summary>The panel search's marking as extension methods on the found elements.</summary>
    public static class PanelSearchExtensions
    {
        public static void ClearHighlighting(this IEnumerable<FrameworkElement> elements) =>
            PanelProperties.ClearHighlighting(elements);

        public static List<FrameworkElement> FilterWithHighlight(this IEnumerable<FrameworkElement> elements, string searchText) =>
            PanelProperties.FilterWithHighlight(elements, searchText);
    }
}
