/*
 * A value that may be absent, with HasValue telling which; covariant in T.
 */
namespace Melnotro.BOM
{
    public interface IOptional<out T>
    {
        bool HasValue { get; }
        T Value { get; }
    }
}
