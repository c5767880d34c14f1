/*
 * Renders a value of type T as text using the comparison context.
 */
namespace TeldeZa.Contracts
{
    public interface IValueConverter<T>
    {
        string ToString(T value, IComparisonContext context);
    }
}
