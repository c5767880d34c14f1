using System.Windows.Media;

namespace Melnotro.Edp.Search.Common.View.Converters
{
    /// <summary>
    /// The icon of a search source, from its text (a server id) or a resource dictionary key.
    /// </summary>
    public interface ITextToIconConverter
    {
        ImageSource Convert(string text);

        ImageSource GetByResourceDictionaryKey(string key);
    }
}
