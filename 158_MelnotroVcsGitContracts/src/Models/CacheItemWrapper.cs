namespace Melnotro.Vcs.Git.Contracts.Models
{
    /// <summary>
    /// Allows to distinguish null values from empty values
    /// </summary>
    public class CacheItemWrapper<T>
    {
        /// <summary>
        /// A wrapper holding null Value means "cached as null", unlike a missing wrapper.
        /// </summary>
        public CacheItemWrapper(T value)
        {
            Value = value;
        }
        public T Value { get; set; }
    }
}
