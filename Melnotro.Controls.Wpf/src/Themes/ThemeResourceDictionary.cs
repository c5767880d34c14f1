using System;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Themes
{
    /// <summary>
    /// The colours of one theme, read from "name=value" lines (one per line, value a colour such as
    /// "#202020" or a colour name). Each line gives a <see cref="Color"/> under its name; a later
    /// line with the same name wins; lines without '=' or with a value that is no colour are skipped.
    /// </summary>
    public class ThemeResourceDictionary : ResourceDictionary
    {
        public void LoadResources(string resources)
        {
            if (resources == null)
                throw new ArgumentNullException(nameof(resources));
            foreach (var line in resources.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int separator = line.IndexOf('=');
                if (separator <= 0)
                    continue;
                var name = line.Substring(0, separator).Trim();
                var value = line.Substring(separator + 1).Trim();
                if (TryParseColor(value, out var color))
                    this[name] = color;
            }
        }

        internal static bool TryParseColor(string value, out Color color)
        {
            color = default(Color);
            if (string.IsNullOrEmpty(value))
                return false;
            try
            {
                color = (Color)ColorConverter.ConvertFromString(value);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
