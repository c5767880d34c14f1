/*
 * Fills static brush properties from the theme's resource dictionaries, so code can read theme
 * brushes after a theme is chosen. LoadResources loads the theme's Theme.xaml and uses reflection
 * to find each public static property marked with ResourceIdAttribute. It groups them by the
 * dictionary path in the attribute, puts the theme name into that path and searches the merged
 * dictionaries for it. Each property's key name is resolved to the matching CoDesignerResourceKeys
 * field, and the brush stored under that key is assigned. The properties are plain statics, so
 * they change only when this is called again.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Melnotro.Controls.Wpf.Resources;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;

namespace Melnotro.Melmedex.Collaboration.Platform.WpfViews.Resources;

/// <summary>
/// The class to provide some predefined resources for CoDesigner
/// and functions handling dynamic resource updates.
/// </summary>
public class CoDesignerDynamicResource
{
    /// <summary>
    /// Placeholder in attribute paths that is replaced by the theme name. For example, theme
    /// "Light" turns ".../Themes/{_ThemeReplacementKeyword_}/Brushes.xaml" into
    /// ".../Themes/Light/Brushes.xaml".
    /// </summary>
    private const string ThemeReplacementKeyword = "{_ThemeReplacementKeyword_}";

    [ResourceId(nameof(CoDesignerResourceKeys.SecondaryForegroundKey), "/Melnotro.Melmedex.Collaboration.Platform.WpfViews;component/ThemeManagement/Themes/{_ThemeReplacementKeyword_}/Brushes.xaml")]
    public static SolidColorBrush? SecondaryForeground { get; set; }

    [ResourceId(nameof(CoDesignerResourceKeys.AccentActionButtonInnerBorderKey), "/Melnotro.Melmedex.Collaboration.Platform.WpfViews;component/ThemeManagement/Themes/{_ThemeReplacementKeyword_}/Brushes.xaml")]
    public static SolidColorBrush? AccentActionButtonInnerBorder { get; set; }

    [ResourceId(nameof(CoDesignerResourceKeys.AccentActionButtonBorderKey), "/Melnotro.Melmedex.Collaboration.Platform.WpfViews;component/ThemeManagement/Themes/{_ThemeReplacementKeyword_}/Brushes.xaml")]
    public static SolidColorBrush? AccentActionButtonBorder { get; set; }

    public static void LoadResources(string theme, IErrorHandlingService errorHandlingService)
    {
        using (var logger = new ScopesLogger(errorHandlingService, false))
        {
            logger.Debug($"Start updating CoDesigner UI resource keys.");
            var root = Application.LoadComponent(new Uri($"/Melnotro.Melmedex.Collaboration.Platform.WpfViews;component/ThemeManagement/Themes/{theme}/Theme.xaml", UriKind.Relative)) as ResourceDictionary;
            // Grouping by locator means each dictionary path is resolved and searched once for all
            // properties that share it.
            foreach (var group in typeof(CoDesignerDynamicResource)
                .GetProperties(BindingFlags.Static | BindingFlags.Public)
                .Select(p => new
                {
                    property = p,
                    propertyAttr = p.GetCustomAttributes(typeof(ResourceIdAttribute), true).FirstOrDefault() as ResourceIdAttribute
                })
                .Where(p => p.propertyAttr != null)
                .ToList()
                .GroupBy(p => p.propertyAttr.ResourceLocator))
            {
                var uri = group.Key.Replace(ThemeReplacementKeyword, theme);
                var dictionary = GetDictionaryByUri(root, uri);

                // A path not found among the merged dictionaries skips every property in that
                // group, leaving their previous values in place.
                if (dictionary == null)
                {
                    errorHandlingService.Logger.Error($"Could not find resource dictionary by path '{uri}'");
                    continue;
                }

                foreach (var p in group)
                {
                    ResourceIdAttribute? resourceAttr = p.propertyAttr;
                    if (resourceAttr == null)
                    {
                        continue;
                    }

                    // The attribute holds a field name such as "SecondaryForegroundKey". That
                    // field's ComponentResourceKey becomes the lookup key, and if no such field
                    // exists the name string itself is used as the key.
                    FieldInfo? keyField = typeof(CoDesignerResourceKeys).GetField(resourceAttr.Key, BindingFlags.Static | BindingFlags.Public);
                    object? resourceKey = keyField != null ? keyField.GetValue(null) : resourceAttr.Key;

                    if (resourceKey is not null)
                    {
                        // The ResourceDictionary indexer yields null for a key the dictionary
                        // lacks, so a missing resource leaves the property null instead of ending
                        // the loop.
                        p.property.SetValue(null, dictionary[resourceKey]);
                    }
                    else
                    {
                        errorHandlingService.Logger.Warn($"Failed to update value of {resourceAttr.Key} resource key.");
                    }
                }
            }
            logger.Debug($"Finished updating CoDesigner UI resource keys.");
        }
    }

    /// <summary>
    /// Finds an embedded resource dictionary by its location path.
    /// </summary>
    /// <param name="dictionary">The resource dictionary that may contain other inner resource dictionaries.</param>
    /// <param name="uri">Path to the resource dictionary.</param>
    private static ResourceDictionary? GetDictionaryByUri(ResourceDictionary dictionary, string uri)
    {
        // Depth-first search: a dictionary matches when its absolute Source path equals the
        // requested path, ignoring case. Otherwise its merged dictionaries are searched in order
        // and the first match wins.
        if (dictionary.Source != null && dictionary.Source.IsAbsoluteUri
            && string.Equals(dictionary.Source.AbsolutePath, uri, StringComparison.OrdinalIgnoreCase))
        {
            return dictionary;
        }

        foreach (var mergedDictionary in dictionary.MergedDictionaries)
        {
            var result = GetDictionaryByUri(mergedDictionary, uri);
            if (result != null)
            {
                return result;
            }
        }

        return null;
    }
}
