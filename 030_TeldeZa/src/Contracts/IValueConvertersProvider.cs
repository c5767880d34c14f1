/*
 * Returns an IValueConverter that handles values of type T.
 */
namespace TeldeZa.Contracts
{
    public interface IValueConvertersProvider
    {
        IValueConverter<T> GetConverter<T>();
    }
}
