using System.Windows;
using System.Windows.Media;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// The icon of a search source from its text, as each search defines it, or from the
    /// application's resources by key (null when no resource holds that key).
    /// </summary>
    public abstract class TextToIconConverterBase : ITextToIconConverter
    {
        public ImageSource Convert(string text) => GetDefinedImage(text);

        public ImageSource GetByResourceDictionaryKey(string key) => GetResourceDictionaryImage(key);

        protected abstract ImageSource GetDefinedImage(string text);

        protected static ImageSource GetResourceDictionaryImage(string key) =>
            Application.Current?.TryFindResource(key) as ImageSource;

        protected static bool ExistsInResourceDictionary(string key) =>
            Application.Current?.TryFindResource(key) != null;
    }
}
