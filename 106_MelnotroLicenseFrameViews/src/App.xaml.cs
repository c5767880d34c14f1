/*
 * Runs the license frame view as a standalone WPF application. At startup it reads three files for
 * every ThemeTypes value. A colors file and an elements file become a ThemeResourceDictionary, and
 * a XAML file becomes a ResourceDictionary, each stored per theme. It then applies the Dark theme
 * and shows the view in a modal window. The colors and elements files are flattened into
 * "key=value" lines before loading, and element state colors are resolved through the named
 * colors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Markup;
using System.Xml;
using System.Xml.Linq;
using Melnotro.Controls.Wpf.Resources;
using Melnotro.Controls.Wpf.Themes;
using DXP;
using ResourceDictionary = System.Windows.ResourceDictionary;

namespace Melnotro.License.FrameViews
{
	public class App : Application
	{
		/// <summary>
		/// Filled per theme by LoadResources and indexed by SetTheme; the dictionary below is
		/// paired with it by the same key.
		/// </summary>
		private Dictionary<ThemeTypes, ResourceDictionary> themeToResourcesDictionary = new Dictionary<ThemeTypes, ResourceDictionary>();
		private Dictionary<ThemeTypes, ThemeResourceDictionary> themeToThemeResources = new Dictionary<ThemeTypes, ThemeResourceDictionary>();

		public ThemeTypes CurrentTheme { get; set; } = ThemeTypes.Dark;

		protected override void OnStartup(StartupEventArgs e)
		{
			// Must run before SetTheme, which indexes the per-theme dictionaries and would throw
			// KeyNotFoundException for a theme that was never loaded.
			LoadResources();
			SetTheme(ThemeTypes.Dark);

			base.OnStartup(e);

			Window window = new Window();
			// Passes a null UI manager, so the repository is initialized without one.
			window.Content = Entry.GetFrameView(null).Item1;
			// ShowDialog blocks until the window is closed.
			window.ShowDialog();
		}
		private void SetTheme(ThemeTypes theme)
		{
			// The theme's enum name doubles as the layout id, the same name used to build the
			// resource file paths.
			ThemeManager.LayoutId = theme.ToString();

			ThemeManager.SetDynamicResources(themeToThemeResources[theme]);

			ResourceDictionary rDict = themeToResourcesDictionary[theme];
			DynamicExternalResources.ExternalResources = rDict;

			ThemeManager.MergedDictionary(rDict);
		}

		private void LoadResources()
		{
			foreach(ThemeTypes theme in Enum.GetValues(typeof(ThemeTypes)))
			{
				var themeName = theme.ToString();
				var filePathToColors = MelnotroEnvironmentHelper.GetColorsResourcesPath(themeName);
				var filePathToLayaut = MelnotroEnvironmentHelper.GetElementsResourcesPath(themeName);
				var filePathToWpfResources = MelnotroEnvironmentHelper.GetWpfResourcesPath(themeName);

				// A missing file for any theme aborts startup with this exception, so every theme
				// needs all three files.
				if (!System.IO.File.Exists(filePathToColors) || !System.IO.File.Exists(filePathToLayaut) || !System.IO.File.Exists(filePathToWpfResources))
				{
					throw new Exception("Resources wasn't found. Please copy resources to App directory or specify \"MELNOTRO64_HOME\" environment parameter.");
				}

				var rDynamic = new ThemeResourceDictionary();
				string dynamicResourcesString = GetDynamicResources(filePathToColors, filePathToLayaut);
				rDynamic.LoadResources(dynamicResourcesString);

				XmlReader xmlReader = XmlReader.Create(filePathToWpfResources);
				// The cast throws InvalidCastException if the XAML root is not a
				// ResourceDictionary.
				ResourceDictionary rThemeDict = (ResourceDictionary)XamlReader.Load(xmlReader);

				// Add rejects keys already present, so a second LoadResources call would throw
				// ArgumentException.
				themeToResourcesDictionary.Add(theme, rThemeDict);
				themeToThemeResources.Add(theme, rDynamic);
			}
		}

		/// <summary>
		/// Builds one text block of "key=value" lines. Named colors from the colors file come
		/// first, then state entries from the elements file. A color with no value attribute still
		/// gets a line, with nothing after the "=".
		/// </summary>
		private string GetDynamicResources(string filePathToColors, string filePathToLayaut)
		{
			var xDocument = XDocument.Load(filePathToColors);
			var elements = xDocument.Document.Root.Elements("colors").Elements();

			var builder = new System.Text.StringBuilder();
			var resources = new Dictionary<string, string>();
			foreach (var element in elements)
			{
				var value = element.Attribute("value")?.Value;
				var name = element.Attribute("name")?.Value;
				if (!string.IsNullOrEmpty(name))
				{
					builder.AppendLine($"{name}={value}");
				}

				if (!string.IsNullOrEmpty(name))
				{
					// Only this lookup table is overwritten by a repeated name; the builder keeps
					// both lines.
					resources[name] = value;
				}
			}

			var xDocument2 = XDocument.Load(filePathToLayaut);
			var elements2 = xDocument2.Document.Root.Elements("elements").Elements("element");
			foreach (var topElement in elements2)
			{
				var childElements = topElement.Elements("element");
				// Nested elements' states are written before their parent's states, so children
				// come first in the output.
				foreach (var childElement in childElements)
				{
					GetDynamicElementResources(childElement, resources, builder);
				}
				GetDynamicElementResources(topElement, resources, builder);
			}

			return builder.ToString();
		}

		/// <summary>
		/// Writes one line per state that has an id. If the color attribute names a known color,
		/// its value is used, otherwise the attribute text as given. With colors Accent=#FF0000, a
		/// state id="Button.Hover" color="Accent" gives "Button.Hover=#FF0000", while
		/// color="#00FF00" gives "Button.Hover=#00FF00".
		/// </summary>
		private void GetDynamicElementResources(XElement element, Dictionary<string, string> colors, StringBuilder builder)
		{
			var statesElements = element.Elements("state");
			foreach (var stateElement in statesElements)
			{
				var id = stateElement.Attribute("id")?.Value;
				if (string.IsNullOrEmpty(id))
				{
					continue;
				}
				var colorName = stateElement.Attribute("color")?.Value;

				if (!string.IsNullOrEmpty(colorName) && colors.TryGetValue(colorName, out var colorValue))
				{
					builder.AppendLine($"{id}={colorValue}");
				}
				else
				{
					builder.AppendLine($"{id}={colorName}");
				}
			}
		}
	}
}
