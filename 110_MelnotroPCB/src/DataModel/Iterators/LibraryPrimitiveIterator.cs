/*
 * Flattens a container of groups into one private list of their primitives and iterates that list.
 * The list is filled when the iterator is built, so later changes to the groups do not show up.
 * The list and its iterator are owned here and released in Dispose.
 */
using Melnotro.Pcb.DataModel.Wrappers;


namespace Melnotro.Pcb.DataModel.Iterators;

public class LibraryPrimitiveIterator : AbstractIterator
{
    private readonly ListContainer FPrimitiveContainer;
    private readonly ContainerIterator FContainerIterator;

    public LibraryPrimitiveIterator() { }

    /// <summary>
    /// Owner-only construction builds no list, so First and Next return null.
    /// </summary>
    public LibraryPrimitiveIterator(Primitive aOwner)
    {
        AbstractIteratorConstructor(aOwner);

    }

    public LibraryPrimitiveIterator(Container aComponentContainer)
    {
        FPrimitiveContainer = new ListContainer();
        FillPrimitiveContainer(aComponentContainer);
        FContainerIterator = FPrimitiveContainer.CreateIterator();
        AbstractIteratorConstructor(null);
    }

    public override void Dispose()
    {
        // The iterator is disposed before the list it walks.
        FContainerIterator?.Dispose();
        FPrimitiveContainer?.Dispose();

        base.Dispose();
    }

    /// <summary>
    /// The outer loop ends at the first top-level item that is not a Group, as well as at the end.
    /// Each group's primitives are appended in group order.
    /// </summary>
    private void FillPrimitiveContainer(Container fromComponentContainer)
    {
        using (var laIterator = fromComponentContainer.CreateIterator())
        {
            for (var laGroup = laIterator.First() as Group; laGroup != null; laGroup = laIterator.Next() as Group)
            {
                using (var laPrimIterator = new GroupIterator(laGroup))
                {
                    for (var laPrimitive = laPrimIterator.First(); laPrimitive != null; laPrimitive = laPrimIterator.Next())
                    { FPrimitiveContainer.Insert(laPrimitive); }
                }
            }
        }
    }
    public override Primitive First()
    {
        return FContainerIterator?.First() as Primitive;
    }

    public override Primitive Next()
    {
        return FContainerIterator?.Next() as Primitive;
    }
}
