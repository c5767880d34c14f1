/*
 * Converts one object into another, optionally guided by a parameter.
 */
namespace Melnotro.VariantManager.UI.Controls
{
    public interface IEventArgsConverter
    {
        object Convert(object value, object parameter);
    }
}
