/*
 * A property readable and writable by index; the index type is contravariant.
 */
namespace Melnotro.BOM
{
    public interface IIndexableProperty<in TIndex, TValue>
    {
        TValue this[TIndex index] { get; set; }
    }
}
