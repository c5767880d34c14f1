namespace Melnotro.Designer.InteractiveProperties.Contracts
{
    /// <summary>
    /// An object of a document's selection, and whether the panel's filter leaves it out.
    /// </summary>
    public class FilteredObject
    {
        public FilteredObject(object obj, bool isFiltered)
        {
            Object = obj;
            IsFiltered = isFiltered;
        }

        public object Object { get; }

        public bool IsFiltered { get; }
    }
}
