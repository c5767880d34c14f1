/*
 * Wraps an identifier value of type T together with a flag that tells whether it is set.
 */
namespace Melnotro.Comments.Contracts.Model
{
    public interface IStrictID<T>
    {
        public T Value { get; set; }
        public bool HasValue { get; } 
    }
}
