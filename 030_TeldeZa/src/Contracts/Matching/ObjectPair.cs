/*
 * Holds one item from each side of a match; either side is null when its item has no counterpart.
 */
namespace TeldeZa.Contracts.Matching
{
    public class ObjectPair<T> where T : class
    {
        public ObjectPair(T obj1, T obj2)
        {
            Obj1 = obj1;
            Obj2 = obj2;
        }

        public T Obj1 { get; }

        public T Obj2 { get; }
    }
}
