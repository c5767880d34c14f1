/*
 * A view model that knows its index within its collection.
 */
namespace Melnotro.BOM
{
    public interface IOrderedItemViewModel
    {
        int CollectionIndex { get; }
    }
}
