using System;
using System.Windows;

namespace Melnotro.Controls.Wpf.Themes
{
    /// <summary>
    /// The resources of the current theme that the plug-ins' views share: plug-ins merge their own
    /// dictionaries in once, and views and code look resources up in <see cref="CurrentThemeResources"/>.
    /// </summary>
    public static class ThemeManager
    {
        private static ThemeResourceDictionary dynamicResources;

        static ThemeManager()
        {
            // Registers the pack:// scheme, which GetAssemblyDictionary's URIs use.
            _ = System.IO.Packaging.PackUriHelper.UriSchemePack;
        }

        /// <summary>Every dictionary merged so far, the theme's colours among them.</summary>
        public static ResourceDictionary CurrentThemeResources { get; } = new ResourceDictionary();

        /// <summary>The layout of the current theme (for example "Dark"); names theme-dependent resources such as "VHDL_Dark".</summary>
        public static string LayoutId { get; set; }

        /// <summary>The display name of the current theme (for example "Melnotro Dark Gray"); null until the host names it.</summary>
        public static string ThemeName { get; set; }

        /// <summary>Adds <paramref name="dictionary"/> to the shared resources; a dictionary already there is not added twice.</summary>
        public static void MergedDictionary(ResourceDictionary dictionary)
        {
            if (dictionary == null)
                throw new ArgumentNullException(nameof(dictionary));
            if (!CurrentThemeResources.MergedDictionaries.Contains(dictionary))
                CurrentThemeResources.MergedDictionaries.Add(dictionary);
        }

        /// <summary>The dictionary at a component path such as "/Assembly;component/Resources.xaml".</summary>
        public static ResourceDictionary GetAssemblyDictionary(string componentPath)
        {
            return new ResourceDictionary { Source = new Uri("pack://application:,,," + componentPath, UriKind.Absolute) };
        }

        /// <summary>Makes <paramref name="resources"/> the theme's colours, in place of the colours set before.</summary>
        public static void SetDynamicResources(ThemeResourceDictionary resources)
        {
            if (resources == null)
                throw new ArgumentNullException(nameof(resources));
            if (dynamicResources != null)
                CurrentThemeResources.MergedDictionaries.Remove(dynamicResources);
            dynamicResources = resources;
            CurrentThemeResources.MergedDictionaries.Add(resources);
        }

        /// <summary>The resource under <paramref name="key"/> in the theme, else in the application; null when neither has it.</summary>
        internal static object FindResource(object key)
        {
            return CurrentThemeResources.Contains(key) ? CurrentThemeResources[key] : Application.Current?.TryFindResource(key);
        }
    }
}
