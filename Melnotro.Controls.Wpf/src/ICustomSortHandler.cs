namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Lets a view model order two rows of a grid or tree itself. <see cref="Handled"/> returns false
    /// when the view model leaves this pair to the default ordering by <paramref name="fieldName"/>.
    /// </summary>
    public interface ICustomSortHandler
    {
        bool Handled(object item1, object item2, string fieldName, bool ascendingOrder, out int compareResult);
    }
}
