/*
 * Contract for turning an item index into a display label.
 */
namespace Melnotro.Edp.UI.Classes.IndexToStringConverters
{
    public interface IIndexToStringConverter
    {
        string Convert(int index);
    }
}
