/*
 * A read-only indexer, contravariant in the index and covariant in the value.
 */
namespace Melnotro.BOM
{
    public interface IReadOnlyIndexableProperty<in TIndex, out TValue>
    {
        TValue this[TIndex index] { get; }
    }
}
