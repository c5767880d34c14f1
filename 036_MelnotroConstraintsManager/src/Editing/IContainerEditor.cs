/*
 * Generic contract for adding and removing items of type TItem.
 */
namespace Melnotro.ConstraintsManager.Editing
{
    public interface IContainerEditor<TItem>
    {
        void Add(TItem item);

        void Remove(TItem item);
    }
}
