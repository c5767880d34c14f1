/*
 * Picks an icon for a component from a XAML resource dictionary of generic component images by
 * matching the type name and template name against resource keys. Both names and every resource
 * key are split on hyphen and space into words. Matching runs in two passes: case-insensitive
 * whole-word equality first, then case-insensitive substring containment in either direction. Each
 * pass scores every key and keeps the best. If neither best score is above zero, the image under
 * the generic key is returned. The resource dictionary and the split-key map are built on first
 * use and cached in static fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melnotro.Edp.ComponentSearch.View.ViewModels.Generics;

public static class ComponentTypeImageHelper
{
    private const string GenericIconKey = "Generic";
    private static readonly char[] KeysSeparators = ['-', ' '];

    /// <summary>
    /// The keys are List&lt;string&gt; instances compared by reference, so indexing only succeeds
    /// with list objects taken from Keys itself, as FindImageByKeys does.
    /// </summary>
    private static Dictionary<List<string>, ImageSource> imagesDictionary;
    private static Dictionary<List<string>, ImageSource> ImagesDictionary
    {
        get
        {
            imagesDictionary ??= BuildDictionary();
            return imagesDictionary;
        }
    }

    private static ResourceDictionary genericComponentImagesResourceDictionary;
    private static ResourceDictionary GenericComponentImagesResourceDictionary
    {
        get
        {
            genericComponentImagesResourceDictionary ??= GetResourceDictionary();
            return genericComponentImagesResourceDictionary;
        }
    }

    public static ImageSource GetImageSource(string componentTypeName, string templateName, bool isDefaultCase = false)
    {
        var componentKeys = new List<string>();

        if (!string.IsNullOrEmpty(componentTypeName))
        {
            componentKeys.Add(componentTypeName);
            // Both the full name and its parts are added. For example, "Ceramic Capacitor-SMD"
            // yields "Ceramic Capacitor-SMD", "Ceramic", "Capacitor" and "SMD".
            componentKeys.AddRange(componentTypeName.Split(KeysSeparators));
        }

        if (!string.IsNullOrEmpty(templateName))
        {
            componentKeys.Add(templateName);
            componentKeys.AddRange(templateName.Split(KeysSeparators));
        }

        componentKeys = componentKeys.Distinct().ToList();

        return FindImageByKeys(componentKeys);
    }

    private static ImageSource FindImageByKeys(List<string> componentKeys)
    {
        List<string> imageKeys = null;
        var maxScore = float.NegativeInfinity;

        foreach (var key in ImagesDictionary.Keys)
        {
            // The score is matched words minus 0.3 per unmatched key word. For example, key
            // [Capacitor, SMD] with only Capacitor matched scores 1 - 0.3 = 0.7. Because the
            // comparison is strict, ties keep the key enumerated first.
            var substring = key.Count(k => componentKeys.Contains(k, StringComparer.OrdinalIgnoreCase));
            var delta = key.Count - substring;
            var score = 1f * substring + -0.3f * delta;
            
            if (score > maxScore)
            {
                maxScore = score;
                imageKeys = key;
            }
        }
        
        // A key needs a positive score: one match with four misses gives 1 - 1.2 = -0.2 and is
        // rejected.
        if (maxScore > 0 && imageKeys != null)
        {
            return ImagesDictionary[imageKeys];
        }
        
        imageKeys = null;
        maxScore = float.NegativeInfinity;

        foreach (var key in ImagesDictionary.Keys)
        {
            // A key word counts if any input word contains it or is contained in it, ignoring
            // case. For example, input "Cap" matches key word "Capacitor".
            var substring = key.Count(k =>  componentKeys.Any(ck => ck.IsSubStringOf(k) || k.IsSubStringOf(ck)) );
            var delta = key.Count - substring;
            var score = 1f * substring + -0.3f * delta;
            
            if (score > maxScore)
            {
                maxScore = score;
                imageKeys = key;
            }
        }

        if (maxScore > 0 && imageKeys != null)
        {
            return ImagesDictionary[imageKeys];
        }

        return (ImageSource)GenericComponentImagesResourceDictionary[GenericIconKey];
    }
    
    /// <summary>
    /// Lowercases both strings with the invariant culture before the containment test.
    /// </summary>
    private static bool IsSubStringOf(this string string1, string string2)
    {
        return string2.ToLowerInvariant().Contains(string1.ToLowerInvariant());
    }

    private static Dictionary<List<string>, ImageSource> BuildDictionary()
    {
        var dictionary = new Dictionary<List<string>, ImageSource>();

        foreach (var key in GenericComponentImagesResourceDictionary.Keys)
        {
            var keys = key.ToString().Split(KeysSeparators);
            dictionary.Add(keys.ToList(), (ImageSource)GenericComponentImagesResourceDictionary[key]);
        }

        return dictionary;
    }
    
    private static ResourceDictionary GetResourceDictionary()
    {
        // A pack URI into this assembly's compiled XAML resources.
        const string resourceFileName = @"pack://application:,,,/Melnotro.Edp.ComponentSearch.View;component/Views/GenericComponentImages.xaml";
        return new ResourceDictionary{Source = new Uri(resourceFileName, UriKind.RelativeOrAbsolute)};
    }
}
