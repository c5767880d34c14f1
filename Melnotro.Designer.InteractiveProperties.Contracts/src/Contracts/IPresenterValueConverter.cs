namespace Melnotro.Designer.InteractiveProperties.Contracts.Common
{
    /// <summary>
    /// Converts a data object's value to the text the panel shows and the entered text back; the
    /// parameter is the document's measurement system.
    /// </summary>
    public interface IPresenterValueConverter
    {
        object Convert(object value, object parameter);

        object ConvertBack(object value, object parameter);
    }
}
