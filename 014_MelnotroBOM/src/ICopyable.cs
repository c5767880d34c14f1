/*
 * Copies state between two objects of one type: assign, copy from, or copy to.
 */
namespace Melnotro.BOM
{
    public interface ICopyable<T>
    {
        void Assign(T other);
        void CopyFrom(T source);
        void CopyTo(T destination);
    }
}
