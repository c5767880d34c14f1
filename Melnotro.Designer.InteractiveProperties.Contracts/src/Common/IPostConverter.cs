namespace Melnotro.Designer.InteractiveProperties.Common
{
    /// <summary>
    /// Turns an entered expression into the value of one object, given that object's present value.
    /// </summary>
    public interface IPostConverter
    {
        object Convert(object value, object parameter);
    }
}
